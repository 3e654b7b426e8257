/*
 * Numbers the animation event messages: hit timings, skill cast and effect cues, skill start, over
 * and combo end, sound, and camera shake and zoom.
 */
namespace Game
{
	/// <summary>
	/// Event消息定义枚举
	/// </summary>
	public enum AnimatorEventDefine
	{
		///不使用此功能
		NONE					= 0 ,
	              
		///掉血时间，
		HitTime                 = 1,
	                  
		///技能释放和特效播放		
		Skill_CastEffect		= 2,
		Skill_SkillEffect1		= 3,
		Skill_SkillEffect2		= 4,
        Skill_SkillEffect3		= 5,
		Skill_SkillEffect4		= 6,
		Skill_Over				= 7,
		Skill_Start 			= 8,
		Skill_EndCombo 			= 9,
        Skill_SFX               = 10,
        /// <summary>
        /// HitTime1 to HitTime9 take 11 to 19, while plain HitTime is 1, so the hit series is not
        /// one unbroken run.
        /// </summary>
        HitTime1                = 11,
        HitTime2                = 12,
        HitTime3                = 13,
        HitTime4                = 14,
        HitTime5                = 15,
        HitTime6                = 16,
        HitTime7                = 17,
        HitTime8                = 18,
        HitTime9                = 19,
        Camera_Shake            = 20,
        Camera_ZoomOut          = 21,
        Camera_ZoomIn           = 22,
        Camera_Recover          = 23,
        /// <summary>
        /// The fifth skill effect is 24, apart from effects 1 to 4 at 3 to 6.
        /// </summary>
        Skill_SkillEffect5      = 24,
    }	
}
