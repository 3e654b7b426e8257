namespace Game
{
   public enum AudioLoopEvent
    {
        /// <summary>
        /// Values are explicit 0 to 4.
        /// </summary>
        主角采集   = 0,//CharacterCollect
        主角采矿   = 1,//CharacterMine
        主角飞行   = 2,//FlightMode
        步行脚步   = 3,//WalkFootstep
        坐骑脚步声 = 4//MountFootstep
    }
}
