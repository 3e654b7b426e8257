/*
 * Asks the player to respond to a guild war declaration. PreShow takes the message text and the
 * guild id. Sure replies with 0, Cancel replies with 1, and Deal Later closes the panel without
 * replying.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util.Resources;
using Util;
using Game;
using ProtoMessage;
namespace UI
{
    public class UIGuildBattleTipsPanel : UIBase
    {
        [SerializeField]
        private Text textTip;
        private long guildid;

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The fields are set only when exactly two arguments are given; otherwise the previous
            // text and id stay. The second argument must be a boxed long, because unboxing a boxed
            // int as long throws.
            if (_args.Length == 2)
            {
                textTip.text = _args[0] as string;
                guildid = (long)_args[1];
            }
        }

        public void OnClickSure()
        {
            //同意参加
            BattleManager.instance.ReqGuildDeclareWarNoticeHandle(guildid, 0);
            HideSelf();
        }

        public void OnClickCancel()
        {
            //拒绝参加
            BattleManager.instance.ReqGuildDeclareWarNoticeHandle(guildid, 1);
            HideSelf();
        }

        public void OnClickDealLater()
        {
            HideSelf();
        }

    }
}
