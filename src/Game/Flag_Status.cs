namespace Game
{
    public enum Flag_Status
    {
        /// <summary>
        /// Implicit from 0; Self is the default value.
        /// </summary>
        Self,              //本人
        Flag_Picked,       //友方拿走敌方旗帜
        Drop,              //敌方旗帜掉地
        Friend_Picked,     //敌方拿走友方旗帜
        Suceess_Back,      //成功送回
        Picked_Return,     //敌方拿走该旗帜
        Flag_Die,          //大旗获得者死亡
        Not_Grabbed,       // read by FlagPinList: the flag is back at its start
    }
}
