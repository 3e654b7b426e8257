namespace Game
{
    public enum AudioWorkMode
    {
        /// <summary>
        /// Mode_2D is 0 and is the default.
        /// </summary>
        Mode_2D,//2D功能特效
        Mode_3D//3D功能特效
    }

}
