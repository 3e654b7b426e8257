namespace Game
{
    public enum AudioOneShotEvent
    {      
        /// <summary>
        /// Members are identifiers in Chinese with English equivalents in comments; values are
        /// implicit from 0, so appending is the only change that keeps existing numbers.
        /// </summary>
        角色升级,   //LevelUp
        技能升级,   //SkillLevelUp
        按钮点击,   //ButtonClick
        关闭界面,   //CloseWindow
        打开界面,   //OpenWindow
        成功,       //Success
        失败,       //Failed
        穿戴装备,   //EquipChanged
        脱下装备,   //EquipRemove
        宠物升级,   //PetLevelUp
        宝石镶嵌,   //GemChanged
        好友信息,   //FriendMessage
        获取银币,   //GetCoins
        机关开启,   //MachineOpen
        决斗开始,   //DuelBegin
        科举答题成功,//AnswerQuestionRight
        科举答题失败,//AnswerQuestionWrong
        完成任务,   //FinishTask
        修元获取,   //GetQinglong
        战斗力提升, //PowerUp
        装备药水,   //EquipPotion
        主角复活,   //Resurrection
        主角落地,   //PlayerLand
        主角起飞,   //PlayerFlight
        受伤男A,    //FightMaleA
        受伤男B,    //FightMaleB
        受伤女A,    //FightFemaleA
        受伤女B,    //FightFemaleB
    }

}
