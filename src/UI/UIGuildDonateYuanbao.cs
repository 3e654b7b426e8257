/*
 * Lets the player donate an amount typed into an input field to the guild. PreShow clears the
 * field. OnClickDonate rejects empty or non-positive input with a tip, otherwise sends a
 * ReqGuildDonateMessage with donation type c_guildDonateJade over the TCP connection and closes
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using Util;
using Util.Network;
using ProtoMessage;
using Util.SingleInstance;

namespace UI
{
    public class UIGuildDonateYuanbao : UIBase
    {
        public InputField inputField;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            inputField.text = string.Empty;
        }

        public void OnClickDonate()
        {
            string val = inputField.text;
            if(string.IsNullOrEmpty(val))
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(60001248));
                return;
            }
            int num;
            // TryParse leaves num at 0 on failure, so text such as "abc" or a value too large for
            // int falls into the same rejection as zero or "-5".
            int.TryParse(val, out num);
            if (num <= 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001248));
                return;
            }
            ReqGuildDonateMessage msg = new ReqGuildDonateMessage();
            msg.donateType = (int)GuildDonationType.c_guildDonateJade;
            msg.number = num;
            SingleInstance<TCPConnection>.instance.Send(msg.msgID,msg);

            HideSelf();
        }
    }

}
