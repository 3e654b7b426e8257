/*
 * When the server names a follow target, team members who are not the captain and can follow get a
 * countdown prompt with a value of 5. While the prompt is open, InviteFollow is true, so other
 * handlers can see it and close it. Each of the prompt's three callbacks clears the flag.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 请求跟随他说
    /// 服务器向所有队员发布跟随对象
    /// </summary>
    public class ProcesserRelation_ResInformMemberFollowMessage : ProcesserBase<ResInformMemberFollowMessage, ProcesserRelation_ResInformMemberFollowMessage>
    {
        public const int ID = 217115;
        public override void process()
        {
            // The captain is the one being followed, so the captain gets no prompt.
            if (TeamInfoManager.instance.GetSelfTeamInfo().captainId == MainCharacterBase.instance.mInfo.id) 
            {
                return;
            }
            if (TeamInfoManager.Instance.IsCaptainFollowAble())
            {
                TeamInfoManager.Instance.InviteFollow = true;

                // The first two callbacks raise MainUI_TeamFollow with true. The third declines by
                // sending SendFollowTargetREQ(false).
                UI.UITipsPanel.DoCountDown(Util.Helper.GetLanguage(50010550), 5, () =>
                {
                    TeamInfoManager.Instance.InviteFollow = false;
                    GameEventManager.Instance.OnEvent(GameEventEnum.MainUI_TeamFollow, true);
                }, Util.Helper.GetLanguage(50010345), Util.Helper.GetLanguage(60000080), () => 
                {
                    TeamInfoManager.Instance.InviteFollow = false;
                    GameEventManager.instance.OnEvent(GameEventEnum.MainUI_TeamFollow, true);
                }, () => 
                {
                    TeamInfoManager.Instance.InviteFollow = false;
                    TeamInfoManager.Instance.SendFollowTargetREQ(false);
                });
            }
        }
    }
}
