/*
 * Numbers the camera control modes: 45-degree angle, third person, first person.
 */
namespace Game
{
	/// <summary>
	/// 摄像机控制类型
	/// </summary>
	public enum CameraType
	{
		Angle_45			 = 0,
		ThirdPersonCamera 	 = 1,
		FirstPersonCamera 	 = 2,
	}	
}
