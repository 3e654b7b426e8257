/*
 * Handles battlefield server messages for entering, confirming and leaving a battle, and for the
 * flag, destiny, guild war and guild challenge modes. Each class binds one protobuf response type
 * to a process() override that reads m_ProtoObj. Most handlers forward the message through
 * GameEventManager on a matching Update_ event. Some first write state into shared singletons:
 * BattleManager (battle info, relive count, entered flag), MainCharacterBase and its mInfo (flag
 * status, integrals, task), or SceneManager.isFlagCountDown. Where a handler both stores state and
 * raises an event, the store comes first, so listeners reading those singletons during dispatch
 * see the new values. Others open a UI panel by name, passing the message or a field of it as
 * data.
 */
namespace ProtoNetWorkMessage
{
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;
    using ProtoMessage;
    using Game;
    using Util;
    using UI;
    using UIFrameWork;
    using UnityEngine;

    /// <summary>
    /// 进入战场
    /// </summary>
    public class Processer_EnterBattleResponse : ProcesserBase<EnterBattleResponse, Processer_EnterBattleResponse>
    {
        public const int ID = 232004;

        public Processer_EnterBattleResponse() { }

        public override void process()
        {
            // Battle info is stored in BattleManager before Update_EnterBattle is raised.
            BaseManager<BattleManager>.Instance.SetInfo(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent<EnterBattleResponse>(GameEventEnum.Update_EnterBattle, m_ProtoObj);
        }
    }

    /// <summary>
    /// 进入战场确认
    /// </summary>
    public class Processer_EnterBattleConfirmResponse : ProcesserBase<EnterBattleConfirmResponse, Processer_EnterBattleConfirmResponse>
    {
        public const int ID = 232018;

        public Processer_EnterBattleConfirmResponse() { }

        public override void process()
        {
            // Seconds remaining, taken one second short of endTime. For example, endTime 1000 and
            // a current Unix time of 990 give 1000 - 990 - 1 = 9. A message arriving at or after
            // endTime - 1 yields zero or a negative value.
            int leftTime = m_ProtoObj.endTime - TimeHelper.UnixTime() - 1;
            // The scene countdown flag is only raised for a positive time. The countdown dialog
            // below is still started when leftTime is zero or negative.
            if (leftTime > 0)
            {
                SingleInstance<SceneManager>.instance.isFlagCountDown = true ;
            }
            // DoCountDown receives the prompt text, leftTime, a first callback, two more language
            // strings, a second callback and a third callback. The first two callbacks both send
            // ReqEnterBattleConfirm(2), hide ui_tips_panel and clear isFlagCountDown. The third
            // only clears the flag and hides the panel, without sending any request. Every path
            // clears isFlagCountDown, which is what undoes the flag set above.
            UITipsPanel.DoCountDown(Helper.GetLanguage(50010534), leftTime,
                  () =>
                  {
                      BaseManager<BattleManager>.instance.ReqEnterBattleConfirm(2);
                      UIManager.Instance.HideUI("ui_tips_panel");
                      SingleInstance<SceneManager>.instance.isFlagCountDown = false ;
                  }, Helper.GetLanguage(60001153), Helper.GetLanguage(60000080), () =>
                  {
                      BaseManager<BattleManager>.instance.ReqEnterBattleConfirm(2);
                      UIManager.Instance.HideUI("ui_tips_panel");
                      SingleInstance<SceneManager>.instance.isFlagCountDown = false;
                  }, () =>
                  {
                         SingleInstance<SceneManager>.instance.isFlagCountDown = false;
                       UIManager.Instance.HideUI("ui_tips_panel");
                  });


            // Raised immediately after the dialog is started, whatever leftTime was, so listeners
            // do not wait for the countdown to finish.
            SingleInstance<GameEventManager>.instance.OnEvent<EnterBattleConfirmResponse>(GameEventEnum.Update_EnterBattleConfirm, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场伤害记录
    /// </summary>
    public class Processer_BattleDamageRecordResponse : ProcesserBase<BattleDamageRecordResponse, Processer_BattleDamageRecordResponse>
    {
        public const int ID = 232022;

        public Processer_BattleDamageRecordResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<BattleDamageRecordResponse>(GameEventEnum.Update_BattleDamageRecord, m_ProtoObj);
        }
    }

    //战旗战场登录推送玩家的战场区域信息
    public class Processer_FlagBattleOnLoginResponse : ProcesserBase<FlagBattleOnLoginResponse, Processer_FlagBattleOnLoginResponse>
    {
        public const int ID = 232071;

        public Processer_FlagBattleOnLoginResponse() { }

        public override void process()
        {
            // Nothing is applied when the main character has no mInfo yet. The login push is then
            // dropped, not queued.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo != null)
            {
                // A positive flagId marks the player as carrying a flag. A flagId of 0 still
                // overwrites FlagID below but leaves flagStatus at its previous value.
                if (this.m_ProtoObj.flagId > 0)
                {
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus = Flag_Status.Flag_Picked;
                }
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FlagID = this.m_ProtoObj.flagId;
            }
        }
    }


    /// <summary>
    /// 退出战场
    /// </summary>
    public class Processer_QuitBattleResponse : ProcesserBase<QuitBattleResponse, Processer_QuitBattleResponse>
    {
        public const int ID = 232008;

        public Processer_QuitBattleResponse() { }
        public override void process()
        {
            // Only clears BattleManager's entered flag. No event is raised and no UI is touched
            // here.
            BaseManager<BattleManager>.instance.IsEnterBattle = false;
        }
    }

    /// <summary>
    /// 战功结算奖励信息
    /// </summary>
    public class Processer_BattleIntegralAwardInfoResponse : ProcesserBase<BattleIntegralAwardInfoResponse, Processer_BattleIntegralAwardInfoResponse>
    {
        public const int ID = 232040;

        public Processer_BattleIntegralAwardInfoResponse() { }
        public override void process()
        {
            // The reward panel is opened with the whole message as its data. The panel itself
            // reads the award entries.
            UIManager.Instance.ShowUI("ui_battlefield_score_reward_panel", m_ProtoObj);
        }
    }

    /// <summary>
    /// 战功奖励领取回应
    /// </summary>
    public class Processer_BattleIntegralAwardGetResponse : ProcesserBase<BattleIntegralAwardGetResponse, Processer_BattleIntegralAwardGetResponse>
    {
        public const int ID = 232042;


        public Processer_BattleIntegralAwardGetResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<BattleIntegralAwardGetResponse>(GameEventEnum.Update_BattleIntegralAwardGet, m_ProtoObj);
        }
    }

    /// <summary>
    /// 宿命战场统计
    /// </summary>
    public class Processer_DestinyBattleStatisticsResponse : ProcesserBase<DestinyBattleStatisticsResponse, Processer_DestinyBattleStatisticsResponse>
    {
        public const int ID = 232006;


        public Processer_DestinyBattleStatisticsResponse() { }
        public override void process()
        {
            // The revive count is copied into BattleManager before the statistics event, so
            // listeners can read reliveCount from there.
            BaseManager<BattleManager>.instance.reliveCount = m_ProtoObj.ReviveCount;
            SingleInstance<GameEventManager>.instance.OnEvent<DestinyBattleStatisticsResponse>(GameEventEnum.Update_DestinyBattleStatisticsInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 宿命战场信息
    /// </summary>
    public class Processer_DestinyBattleInfoResponse : ProcesserBase<DestinyBattleInfoResponse, Processer_DestinyBattleInfoResponse>
    {
        public const int ID = 232044;


        public Processer_DestinyBattleInfoResponse() { }
        public override void process()
        {
            // The destiny integral and battle task are written into the main character's mInfo
            // before Update_DestinyBattleInfo is raised.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.DestinyIntegral = m_ProtoObj.destinyIntegral;
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.battleTask = m_ProtoObj.task;
            SingleInstance<GameEventManager>.instance.OnEvent<DestinyBattleInfoResponse>(GameEventEnum.Update_DestinyBattleInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 宿命战场任务列表
    /// </summary>
    public class Processer_DestinyBattleTaskListResponse : ProcesserBase<DestinyBattleTaskListResponse, Processer_DestinyBattleTaskListResponse>
    {
        public const int ID = 232046;


        public Processer_DestinyBattleTaskListResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<DestinyBattleTaskListResponse>(GameEventEnum.Update_DestinyBattleTaskList, m_ProtoObj);
        }
    }

    /// <summary>
    /// 接取宿命任务
    /// </summary>
    public class Processer_DestinyBattleTaskAcceptResponse : ProcesserBase<DestinyBattleTaskAcceptResponse, Processer_DestinyBattleTaskAcceptResponse>
    {
        public const int ID = 232048;


        public Processer_DestinyBattleTaskAcceptResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<DestinyBattleTaskAcceptResponse>(GameEventEnum.Update_DestinyBattleTaskAccept, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战旗战场信息
    /// </summary>
    public class Processer_FlagBattleInfoResponse : ProcesserBase<FlagBattleInfoResponse, Processer_FlagBattleInfoResponse>
    {
        public const int ID = 232050;


        public Processer_FlagBattleInfoResponse() { }
        public override void process()
        {
            // The flag integral is stored on mInfo before the info event is forwarded.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FlagIntegral = m_ProtoObj.flagIntergal;
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBattleInfoResponse>(GameEventEnum.Update_FlagBattleInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 抢夺战旗
    /// </summary>
    public class Processer_FlagApplyResponse : ProcesserBase<FlagApplyResponse, Processer_FlagApplyResponse>
    {
        public const int ID = 232010;


        public Processer_FlagApplyResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<FlagApplyResponse>(GameEventEnum.Update_FlagApply, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战旗宝箱领取结果
    /// </summary>
    public class Processer_FlagBoxAwardGetResponse : ProcesserBase<FlagBoxAwardGetResponse, Processer_FlagBoxAwardGetResponse>
    {
        public const int ID = 232052;


        public Processer_FlagBoxAwardGetResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBoxAwardGetResponse>(GameEventEnum.Update_FlagBoxAwardGet, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战旗改变推送
    /// </summary>
    public class Processer_FlagStatusResponse : ProcesserBase<FlagStatusResponse, Processer_FlagStatusResponse>
    {
        public const int ID = 232012;


        public Processer_FlagStatusResponse() { }
        public override void process()
        {
            // The message is split by whether it concerns the local player, found by comparing
            // playerId with the main character's mInfo.ID, or any other player.
            if (this.m_ProtoObj.playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
            {
                // The raw status number is cast to Flag_Status and stored. The switch then updates
                // the carried flag: Flag_Picked calls PickUpFlag, while Drop and Flag_Die both
                // call DestroyFlag. Any other status value is stored with no further action.
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus = (Flag_Status)m_ProtoObj.status;
                switch ((Flag_Status)m_ProtoObj.status)
                {
                    case Flag_Status.Flag_Picked:
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PickUpFlag();
                        break;
                    case Flag_Status.Drop:
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.DestroyFlag();
                        break;
                    case Flag_Status.Flag_Die:
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.DestroyFlag();
                        break;
                }
            }
            else
            {
				// Other players are looked up in CharacterManager. A playerId with no loaded
				// player returns null, so that status update is not kept anywhere.
				OtherPlayer tmpOtherPlayer = BaseManager<CharacterManager>.instance.GetPlayer(this.m_ProtoObj.playerId);
                if (tmpOtherPlayer != null)
                {
                    tmpOtherPlayer.flagStatus = (Flag_Status)m_ProtoObj.status;
                }
            }

            // Raised in every branch, including for unknown players, so listeners receive each
            // flag change.
            SingleInstance<GameEventManager>.instance.OnEvent<FlagStatusResponse>(GameEventEnum.Update_FlagStatus, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战旗战场统计
    /// </summary>
    public class Processer_FlagBattleStatisticsResponse : ProcesserBase<FlagBattleStatisticsResponse, Processer_FlagBattleStatisticsResponse>
    {
        public const int ID = 232014;


        public Processer_FlagBattleStatisticsResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBattleStatisticsResponse>(GameEventEnum.Update_FlagBattleStatistics, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战旗战场结束
    /// </summary>
    public class Processer_FlagBattleFinshRespnose : ProcesserBase<FlagBattleFinshRespnose, Processer_FlagBattleFinshRespnose>
    {
        public const int ID = 232016;


        public Processer_FlagBattleFinshRespnose() { }
        public override void process()
        {
            // The end panel is shown before the finish event is raised. The same panel name also
            // serves the guild war and guild challenge finish messages, each passing a different
            // message type.
            UIManager.Instance.ShowUI("ui_battle_field_end_panel", m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBattleFinshRespnose>(GameEventEnum.Update_FlagBattleFinsh, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场战旗 二级查询
    /// </summary>
    public class Processer_FlagBattleTeamInfoResponse : ProcesserBase<FlagBattleTeamInfoResponse, Processer_FlagBattleTeamInfoResponse>
    {
        public const int ID = 232020;


        public Processer_FlagBattleTeamInfoResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBattleTeamInfoResponse>(GameEventEnum.Update_FlagBattleTeamInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场战旗 三级查询
    /// </summary>
    public class Processer_FlagBattleSingleResponse : ProcesserBase<FlagBattleSingleResponse, Processer_FlagBattleSingleResponse>
    {
        public const int ID = 232069;


        public Processer_FlagBattleSingleResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<FlagBattleSingleResponse>(GameEventEnum.Update_FlagBattleSingle, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场公会战 查询
    /// </summary>
    public class Processer_GuildDeclareWarInfoResponse : ProcesserBase<GuildDeclareWarInfoResponse, Processer_GuildDeclareWarInfoResponse>
    {
        public const int ID = 232024;


        public Processer_GuildDeclareWarInfoResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<GuildDeclareWarInfoResponse>(GameEventEnum.Update_GuildDeclareWarInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场公会战 宣战
    /// </summary>
    public class Processer_DeclareGuildResponse : ProcesserBase<DeclareGuildResponse, Processer_DeclareGuildResponse>
    {
        public const int ID = 232026;


        public Processer_DeclareGuildResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<DeclareGuildResponse>(GameEventEnum.Update_DeclareGuild, m_ProtoObj);
        }
    }


    /// <summary>
    /// 战场公会战 请求公会战
    /// </summary>
    public class Processer_DeclareGuildNoticeResponse : ProcesserBase<DeclareGuildNoticeResponse, Processer_DeclareGuildNoticeResponse>
    {
        public const int ID = 232028;


        public Processer_DeclareGuildNoticeResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<DeclareGuildNoticeResponse>(GameEventEnum.Update_DeclareGuildNotice, m_ProtoObj);
        }
    }

    public class Processer_DeclareGuildNoticeListResponse : ProcesserBase<DeclareGuildNoticeListResponse, Processer_DeclareGuildNoticeListResponse>
    {
        public const int ID = 232030;

        public Processer_DeclareGuildNoticeListResponse() { }

        public override void process()
        {
            // Only the notices field is passed, not the whole message, so the list panel receives
            // the notice entries directly.
            UIManager.Instance.ShowUI("ui_guild_battle_list_panel", m_ProtoObj.notices);
        }
    }

    /// <summary>
    /// 真正接收请求
    /// </summary>
    public class Processer_GuildDeclareWarNoticeHandleResponse : ProcesserBase<GuildDeclareWarNoticeHandleResponse, Processer_GuildDeclareWarNoticeHandleResponse>
    {
        public const int ID = 232032;


        public Processer_GuildDeclareWarNoticeHandleResponse() { }
        public override void process()
        {
            // A type of 0 or 1 each shows its own tip. Any other type shows no tip, and the event
            // below is raised for all types.
            if (m_ProtoObj.type == 0)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010210));
            }
            else if (m_ProtoObj.type == 1)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(70000042));
            }

            SingleInstance<GameEventManager>.instance.OnEvent<GuildDeclareWarNoticeHandleResponse>(GameEventEnum.Update_GuildDeclareWarNoticeHandle, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场公会战 统计
    /// </summary>
    public class Processer_GuildDeclareWarStatisticsResponse : ProcesserBase<GuildDeclareWarStatisticsResponse, Processer_GuildDeclareWarStatisticsResponse>
    {
        public const int ID = 232034;


        public Processer_GuildDeclareWarStatisticsResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<GuildDeclareWarStatisticsResponse>(GameEventEnum.Update_GuildDeclareWarStatistics, m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场公会战 战场完成
    /// </summary>
    public class Processer_GuildDeclareWarFinshResponse : ProcesserBase<GuildDeclareWarFinshResponse, Processer_GuildDeclareWarFinshResponse>
    {
        public const int ID = 232036;


        public Processer_GuildDeclareWarFinshResponse() { }
        public override void process()
        {
            // Only the end panel is opened, with no GameEventManager event, unlike the flag battle
            // finish handler.
            UIManager.Instance.ShowUI("ui_battle_field_end_panel", m_ProtoObj);
        }
    }

    /// <summary>
    /// 战场公会战 战场变化推送
    /// </summary>
    public class Processer_GuildDeclareWarChangeResponse : ProcesserBase<GuildDeclareWarChangeResponse, Processer_GuildDeclareWarChangeResponse>
    {
        public const int ID = 232038;


        public Processer_GuildDeclareWarChangeResponse() { }
        public override void process()
        {
            // The countdown panel opens only for type 0, and is passed that type value. All types
            // are still forwarded on Update_GuildDeclareWarChange.
            if (m_ProtoObj.type == 0)
            {
                UIManager.Instance.ShowUI("ui_guildbattle_countdown_panel", m_ProtoObj.type);
            }
            SingleInstance<GameEventManager>.instance.OnEvent<GuildDeclareWarChangeResponse>(GameEventEnum.Update_GuildDeclareWarChange, m_ProtoObj);
        }
    }

    /// <summary>
    /// 公会擂台赛 战场信息
    /// </summary>
    public class Processer_GuildChallengeBattleInfoResponse : ProcesserBase<GuildChallengeBattleInfoResponse, Processer_GuildChallengeBattleInfoResponse>
    {
        public const int ID = 232055;

        public Processer_GuildChallengeBattleInfoResponse() { }

        public override void process()
        {
            // The same BattleManager.SetInfo name as on entering a battle, here taking the guild
            // challenge message, is called before the event is raised.
            BaseManager<BattleManager>.instance.SetInfo(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent<GuildChallengeBattleInfoResponse>(GameEventEnum.Update_GuildChallengeBattleInfo, m_ProtoObj);
        }
    }

    /// <summary>
    /// 参赛通知提醒推送
    /// </summary>
    public class Processer_GuildChallengeStartNoticeResponse : ProcesserBase<GuildChallengeStartNoticeResponse, Processer_GuildChallengeStartNoticeResponse>
    {
        public const int ID = 232056;

        public Processer_GuildChallengeStartNoticeResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<GuildChallengeStartNoticeResponse>(GameEventEnum.Update_GuildChallengeStartNotice, m_ProtoObj);
        }
    }

    /// <summary>
    /// 替换接收
    /// </summary>
    public class Processer_GuildChallengeReplaceResponse : ProcesserBase<GuildChallengeReplaceResponse, Processer_GuildChallengeReplaceResponse>
    {
        public const int ID = 232058;

        public Processer_GuildChallengeReplaceResponse() { }

        public override void process()
        {

        }
    }

    /// <summary>
    /// 获取参赛名单
    /// </summary>
    public class Processer_GuildChellengeMemberListResponse : ProcesserBase<GuildChallengeMemberListResponse, Processer_GuildChellengeMemberListResponse>
    {
        public const int ID = 232063;

        public Processer_GuildChellengeMemberListResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<GuildChallengeMemberListResponse>(GameEventEnum.Update_GuildChellengeMemberList, m_ProtoObj);
        }
    }

    public class Processer_GuildChallengeFinshResponse : ProcesserBase<GuildChallengeFinshResponse, Processer_GuildChallengeFinshResponse>
    {
        public const int ID = 232060;

        public Processer_GuildChallengeFinshResponse() { }

        public override void process()
        {
            // Opens the shared battle end panel with the challenge finish message. No event is
            // raised.
            UIManager.Instance.ShowUI("ui_battle_field_end_panel", m_ProtoObj);
        }
    }

    /// <summary>
    /// 公会擂台赛推送
    /// </summary>
    public class Processer_GuildChallengeResultResponse : ProcesserBase<GuildChallengeResultResponse, Processer_GuildChallengeResultResponse>
    {
        public const int ID = 232059;

        public Processer_GuildChallengeResultResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<GuildChallengeResultResponse>(GameEventEnum.Update_GuildChallengeResult, m_ProtoObj);
        }
    }

    /// <summary>
    /// 准入请求
    /// </summary>
    public class Processer_GuildChallengeEnterResponse : ProcesserBase<GuildChallengeEnterResponse, Processer_GuildChallengeEnterResponse>
    {
        public const int ID = 232064;

        public Processer_GuildChallengeEnterResponse() { }

        public override void process()
        {
            // Only stores the message in BattleManager. No event is raised, so listeners must read
            // the state from BattleManager.
            BaseManager<BattleManager>.Instance.SetInfo(m_ProtoObj);
        }
    }
}
