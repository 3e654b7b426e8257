/*
 * Reacts to an accepted duel by opening the duel panel at once and giving the message to
 * PKInfoManager only after a 3.5 delay. It then logs both player IDs.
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
    public class ProcesserResConsentDuelMessage : ProcesserBase<ResConsentDuelMessage, ProcesserResConsentDuelMessage>
    {
        public const int ID = 215026;

        public override void process()
        {
            UIManager.Instance.ShowUI("ui_duel_panel", 1);
            Helper.AddDelayAction(3.5f, ()=> {
                PKInfoManager.instance.ReceiveDuelConsent(m_ProtoObj);
            });
            Debug.Log("进入决斗: " + m_ProtoObj.invitePersonID + " | " + m_ProtoObj.byInvitePersonID);
        }
    }
}
