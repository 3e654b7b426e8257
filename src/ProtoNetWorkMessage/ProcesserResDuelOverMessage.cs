/*
 * Ends a duel: PKInfoManager is told first, then the duel panel opens in a mode chosen from the
 * result, and the winner is logged.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResDuelOverMessage : ProcesserBase<ResDuelOverMessage, ProcesserResDuelOverMessage>
    {
        public const int ID = 215028;

        public override void process()
        {
            PKInfoManager.instance.ReceiveDuelOver(m_ProtoObj);
            
            // closeType 1 is checked before the winner. Otherwise mode 2 opens when winSide equals
            // the main character's ID, and mode 3 opens for any other value.
            if (m_ProtoObj.closeType == 1)
            {
                UIManager.Instance.ShowUI("ui_duel_panel", 4);
            }
            else if (m_ProtoObj.winSide == MainCharacterBase.instance.mInfo.ID)
            {
                UIManager.Instance.ShowUI("ui_duel_panel", 2);
            }
            else
            {
                UIManager.Instance.ShowUI("ui_duel_panel", 3);
            }

            Debug.Log(string.Format("退出决斗: 胜利方:{0}", m_ProtoObj.winSide));
        }
    }
}
