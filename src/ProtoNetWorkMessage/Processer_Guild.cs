/*
 * Handles guild messages. An invitation opens a confirm tip whose accept button sends the join
 * request. A dissolve notice shows a tip at once or waits until loading has ended. The idle info
 * response is stored on GuildInfoManager without raising an event.
 */
using Game;
using ProtoMessage;
using UI;
using UIFrameWork;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 公会邀请
    /// </summary>
    public class ProcesserGuild_ResGuildInvitationMessage : ProcesserBase<ResGuildInvitationMessage, ProcesserGuild_ResGuildInvitationMessage>
    {
        public const int ID = 230053;


        public ProcesserGuild_ResGuildInvitationMessage() { }

        public override void process()
        {
            // The inner Format puts the language text into the template but writes "{0}" and "{1}"
            // back in, so the outer Format then fills in username and guild name. With username
            // "A" and guild "G", the result is the colored 【A】, then the language text, then 【G】.
            string content = string.Format(string.Format("<color=#3ba8e6>【{0}】</color>{1}【{2}】","{0}",Helper.GetLanguage(50010542),"{1}"),m_ProtoObj.username,m_ProtoObj.guildName);
            // Only the accept callback does anything: it sends the apply request with the
            // inviter's playerId. The cancel callback is null.
            UITipsPanel.DoSimple(content, true, (state) =>
            {
                //同意
                BaseManager<GuildInfoManager>.instance.RequestApplyInvite(m_ProtoObj.playerId);
            }, null);
        }
    }
    /// <summary>
    /// 解散公会
    /// </summary>
    public class ProcesserGuild_ResGuildDissMessage : ProcesserBase<ResGuildDissMessage, ProcesserGuild_ResGuildDissMessage>
    {
        public const int ID = 230055;
        /// <summary>
        /// Holds the dissolve type while the tip waits for loading to finish; OnLoadingOver reads
        /// it back.
        /// </summary>
        private int GuildDissType;
       


        public ProcesserGuild_ResGuildDissMessage() { }

        public override void process()
        {
            // The tip is shown at once only when the main panel is up and the loading panel is
            // not; otherwise it is deferred through the Show_Loading event.
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_main_panel")&& !UIFrameWork.UIManager.Instance.IsShowPanel("ui_loading_panel"))
            {
                ShowTips(m_ProtoObj.type);
            }
            else
            {
                GuildDissType = m_ProtoObj.type;
                SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.Show_Loading,OnLoadingOver);
            }

        }

        private void ShowTips(int type)
        {
            string strTips = string.Empty;
            // Type 1 and type 2 pick different language texts; any other type leaves the text
            // empty.
            if (type == 1)
            {
                strTips = Helper.GetLanguage(50010543);
            }
            if (type == 2)
            {
                strTips = Helper.GetLanguage(50010544);
            }
            UITipsPanel.DoSimple(strTips, true, (state) =>
            {
                UIManager.Instance.ShowUI("ui_guild_panel", "1");
            }, () =>
            {
            });
        }

        private void OnLoadingOver(bool state)
        {
            // Only a false state shows the tip, and the handler removes itself at that point, so
            // the deferred tip appears once.
            if (!state)
            {
                ShowTips(GuildDissType);
                SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.Show_Loading, OnLoadingOver);
            }
        }

    }

 
    public class ProcesserGuild_GuildGuaJiInfomationResponse : ProcesserBase<GuildGuaJiInfomationResponse, ProcesserGuild_GuildGuaJiInfomationResponse>
    {
        public const int ID = 230065;
        public ProcesserGuild_GuildGuaJiInfomationResponse() { }

        public override void process()
        {
            BaseManager<GuildInfoManager>.Instance.GuaJi = m_ProtoObj;
        }
    }



}
