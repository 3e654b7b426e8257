/*
 * Sets up a single-player session after its scene has loaded: it starts the main character, aims
 * the scene camera at it with career-based shake, and makes sure the ClickCheck singleton exists.
 * It then waits for the chapter controller and gives the character its skills and hotkeys.
 * InitGame is the only public entry and runs these steps in order. The chapter set-up polls itself
 * on a delay until the scene is ready. The skill step picks one of the fixed ID arrays below by
 * career and sex, then hands the skill and hotkey messages to MainCharacterSkillManager.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace SingleMode
{
    /// <summary>
    /// 单人模式通用逻辑
    /// </summary>
    public class SingleModeControl : MonoBehaviour
    {
        /// <summary>
        /// 所有可学的技能
        /// </summary>
        private int[] SKILL_LEARN_CAREER01_MALE = { 11011, 11012, 11013, 11014, 11021, 11031 };
        /// <summary>
        /// InitSkillByCareer picks these arrays by career alone, except for Assassin, which also
        /// picks by sex.
        /// </summary>
        private int[] SKILL_LEARN_CAREER02_MALE = { 21011, 21012, 21013, 21014, 21021, 21031 };
        private int[] SKILL_LEARN_CAREER02_FEMALE = { 22011, 22012, 22013, 22014, 22021, 22031 };
        private int[] SKILL_LEARN_CAREER03_MALE = { 31011, 31041, 31051 };
        private int[] SKILL_LEARN_CAREER05_FEMALE = { 52011, 52012, 52021, 52031 };

        /// <summary>
        /// 快捷键技能摆放
        /// </summary>
        private int[] SKILL_SET_CAREER01_MALE = { 11011, 11031, 11071 };
        /// <summary>
        /// In each hotkey array the entry at index i is bound to key i, so each three-entry array
        /// fills keys 0, 1 and 2.
        /// </summary>
        private int[] SKILL_SET_CAREER02_MALE = { 21011, 21041, 21061 };
        private int[] SKILL_SET_CAREER02_FEMALE = { 22011, 22041, 22061 };
        private int[] SKILL_SET_CAREER03_MALE = { 31011, 31041, 31071 };
        private int[] SKILL_SET_CAREER05_FEMALE = { 52011, 52031, 52091 };

        /// <summary>
        /// The steps read the main character's transform and its mInfo career and sex, so Work runs
        /// before anything else uses the character. InitControl may return before the chapter is
        /// ready, but the skill set-up below still runs at once in the same call.
        /// </summary>
        public void InitGame()
        {
            Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.Work();

            // The scene camera is set up before the CameraContrller instance is given its target
            // and the career-based shake.
            Game.CameraContrller.ContrllerSceneMainCamera();
            Util.SingleInstance.MonoSingleInstanceNoCreate<Game.CameraContrller>.instance.m_target = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().m_transform;
            Util.SingleInstance.MonoSingleInstanceNoCreate<Game.CameraContrller>.instance.SetupShakeCameraByCareer(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career);

            // Called only to get the ClickCheck singleton; the returned value is not used.
            Util.SingleInstance.MonoSingleInstance<Game.ClickCheck>.GetInstance();
            InitControl();
            InitSkillByCareer(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex);
        }

        /// <summary>
        /// 初始化关卡逻辑
        /// </summary>
        private void InitControl()
        {
            // Keeps rescheduling itself every 0.3 s until an object tagged ChapterControl is
            // found, with no cap on the number of attempts.
            GameObject chapterObj = GameObject.FindWithTag("ChapterControl");
            if (chapterObj == null)
            {
                Debug.LogWarning("等待加载单人场景");
                Helper.AddDelayAction(0.3f, () =>
                {
                    InitControl();
                });
                return;
            }
            StoryMode_ChapterOne contorl = chapterObj.GetComponent<StoryMode_ChapterOne>();

            // A second wait: both the StoryMode_ChapterOne component and the main character's
            // meshControl must exist before the chapter is started, and the retry interval is the
            // same 0.3 s.
            if (contorl == null || MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl == null)
            {
                Debug.LogWarning("等待加载单人场景2");
                Helper.AddDelayAction(0.3f, () =>
                {
                    InitControl();
                });
                return;
            }

            // Reached only by a call that passed both checks; every earlier attempt returned after
            // scheduling a retry.
            contorl.OnInit();
        }

        /// <summary>
        /// 根据职业和性别初始化技能
        /// </summary>
        private void InitSkillByCareer(Career_Type career, Sex_Type sex)
        {
            int[] learnSkillIDs = null;
            int[] setSkillByKeys = null;

            // CareerAll, Archer, Saber, ALl_Career and any other value leave both arrays null, so
            // no learn message and no hotkey message is sent for them.
            switch (career)
            {
                case Career_Type.CareerAll:
                    break;
                case Career_Type.Warrior:
                    learnSkillIDs = SKILL_LEARN_CAREER01_MALE;
                    setSkillByKeys = SKILL_SET_CAREER01_MALE;
                    break;
                case Career_Type.Assassin:
                    // Any sex other than Man gets the female Assassin arrays.
                    if (sex == Sex_Type.Man)
                    {
                        learnSkillIDs = SKILL_LEARN_CAREER02_MALE;
                        setSkillByKeys = SKILL_SET_CAREER02_MALE;
                    }
                    else
                    {
                        learnSkillIDs = SKILL_LEARN_CAREER02_FEMALE;
                        setSkillByKeys = SKILL_SET_CAREER02_FEMALE;
                    }
                    break;
                case Career_Type.Assist:
                    learnSkillIDs = SKILL_LEARN_CAREER03_MALE;
                    setSkillByKeys = SKILL_SET_CAREER03_MALE;
                    break;
                case Career_Type.Archer:
                    break;
                case Career_Type.Controler:
                    learnSkillIDs = SKILL_LEARN_CAREER05_FEMALE;
                    setSkillByKeys = SKILL_SET_CAREER05_FEMALE;
                    break;
                case Career_Type.Saber:
                    break;
                case Career_Type.ALl_Career:
                    break;
                default:
                    break;
            }

            if (learnSkillIDs != null)
            {
                ResLearnSkillMessage learnMsg = new ResLearnSkillMessage();
                foreach (int skillId in learnSkillIDs)
                {
                }
                Util.BaseManager<MainCharacterSkillManager>.Instance.CreateBySkillLearn(learnMsg);
            }
            if (setSkillByKeys != null)
            {
                ResPlayerHotkeyOneMessage setSkillByKeysMsg = new ResPlayerHotkeyOneMessage();
                HotKey key;
                // Keys are numbered from 0 in array order; for Warrior this gives 0→11011, 1→11031
                // and 2→11071.
                int keyNumber = 0;
                foreach (int skillId in setSkillByKeys)
                {
                    key = new HotKey();

                    key.key = keyNumber;
                    key.value = skillId;

                    setSkillByKeysMsg.hotKey.Add(key);
                    keyNumber++;
                }

                // All the hotkeys are sent together in one message after the loop has filled it.
                Util.BaseManager<Game.MainCharacterSkillManager>.Instance.SetHotKeySkills(setSkillByKeysMsg);
            }

        }
    }
}
