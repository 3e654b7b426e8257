/*
 * Shows a server popup according to its type. ERROR and NORMAL become a MoveTips floating tip,
 * built from raw content or a localized string and filled with up to four params. CONFIRM_BOX
 * opens a confirm panel that asks to enter battle. GUILD_ROBBER_CONFIRM_BOX opens a countdown of
 * 60 whose third callback sends the player to an NPC. Certain content ids also trigger a new team
 * info request.
 */
namespace ProtoNetWorkMessage
{
    using System;
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using UI;
    using UnityEngine;
    using UIFrameWork;

    /// <summary>
    /// 弹框提示341
    /// </summary>
    public class ProcesserResPopMessage : ProcesserBase<ResPopMessage, ProcesserResPopMessage>
    {
        public const int ID = 201103;

        /// <summary>
        /// A side effect keyed by content id. For ids 1392008 and 424, it requests the team info
        /// for the current teamTarget.target again. Any other id does nothing.
        /// </summary>
        private static void ListeningErrorInfomation(int id) 
        {
            switch (id) 
            {
                case 1392008:
                case 424:
                    TeamInfoManager.Instance.RequestTeamInfo(Util.BaseManager<TeamInfoManager>.instance.teamTarget.target);
                    break;
            }
        }

        public override void process()
        {
            switch (m_ProtoObj.type)
            {
                case PopEnum.ERROR:
                case PopEnum.NORMAL:
                    string msg = string.Empty;
                    // When contentID is 0, the text is taken as-is from content. Otherwise
                    // contentID is a language key, and it is also passed to
                    // ListeningErrorInfomation.
                    if (m_ProtoObj.contentID == 0)
                    {
                        msg = m_ProtoObj.content;
                    }
                    else
                    {
                        ListeningErrorInfomation(m_ProtoObj.contentID);
                        msg = Util.Helper.GetLanguage(m_ProtoObj.contentID);
                    }
                    if (m_ProtoObj.@params != null && m_ProtoObj.@params.Count > 0)
                    {
                        // string.Format throws when the text has a placeholder index beyond the
                        // params given. For example, "{0} {1}" with one param throws. The catch
                        // logs the error, and msg keeps its unformatted text. With more than four
                        // params, msg also stays unformatted.
                        try
                        {
                            switch (m_ProtoObj.@params.Count)
                            {
                                case 1:
                                    msg = string.Format(msg, m_ProtoObj.@params[0]);
                                    WaitForResponse.Release();
                                    break;
                                case 2:
                                    msg = string.Format(msg, m_ProtoObj.@params[0], m_ProtoObj.@params[1]);
                                    break;
                                case 3:
                                    msg = string.Format(msg, m_ProtoObj.@params[0], m_ProtoObj.@params[1], m_ProtoObj.@params[2]);
                                    break;
                                case 4:
                                    msg = string.Format(msg, m_ProtoObj.@params[0], m_ProtoObj.@params[1], m_ProtoObj.@params[2], m_ProtoObj.@params[3]);
                                    break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            UnityEngine.Debug.Log(ex.Message + "   |   " + msg);
                        }
                    }

                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, msg);
                    break;
                case PopEnum.CONFIRM_BOX:
                    // The content is shown without localization. Confirming calls
                    // ReqEnterBattle(1), and no cancel action is given.
                    UITipsPanel.DoSimple(m_ProtoObj.content, true, b => 
                    {
                        Util.BaseManager<BattleManager>.instance.ReqEnterBattle(1);
                    }, null, false, Util.Helper.GetLanguage(60000065), Util.Helper.GetLanguage(60000080));
                    break;
                case PopEnum.GUILD_ROBBER_CONFIRM_BOX:
                    string content = Util.Helper.GetLanguage(m_ProtoObj.contentID);
                    // The first two callbacks only hide TIPS_PANEL. The third parses params[0] as
                    // an NPC config id with int.Parse, which throws on non-numeric text. It then
                    // calls FindNpc with a distance of 3.
                    UITipsPanel.DoCountDown(content, 60, () =>
                    {
                        UIManager.instance.HideUI(UIPrefab.TIPS_PANEL);
                    }, Util.Helper.GetLanguage(60000080), Util.Helper.GetLanguage(50010070), () => 
                    {
                        UIManager.instance.HideUI(UIPrefab.TIPS_PANEL);
                    }, () => 
                    {
                        int npcid = int.Parse(m_ProtoObj.@params[0]);
                        MainCharacterBase.instance.FindNpc(npcid, 3f, () => 
                        {
                            // Opens NPC_TIP_PANEL only when an NPC with that config id is found
                            // among loaded characters.
                            GameGlobalData.instance.SelectCharacter = Util.BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcid);
                            if (GameGlobalData.instance.SelectCharacter != null)
                            {
                                UIFrameWork.UIManager.instance.ShowUI(UIPrefab.NPC_TIP_PANEL);
                            }
                        });
                    });
                    break;
            }
        }
    }
}
