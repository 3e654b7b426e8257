/*
 * Keeps red point flags in sync by routing game events to per-feature check methods on other
 * managers. Init subscribes listeners, then runs every feature check once to set the starting
 * state. After that, each subscribed event maps to one or more TrackPointType values. Update sends
 * each type to the matching manager check and then broadcasts GameEventEnum.UpdatePoint with that
 * type. Dispose removes exactly the subscriptions that RigisterEvent adds, so the two lists must
 * be edited together.
 */
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Game;

/// <summary>
/// Holds no red point data of its own. Each result is computed and stored by the other managers'
/// check methods, and this class only decides when those checks run. It is reached through
/// BaseManager&lt;RedPointLocalInit&gt;, the same base as the managers it calls.
/// </summary>
public class RedPointLocalInit : BaseManager<RedPointLocalInit>
{
    #region Init And Dispose
    /// <summary>
    /// Listeners are registered before the sweep below, so any subscribed event raised while the
    /// sweep runs is already routed to Update. The sweep calls the checks directly rather than
    /// through Update, so it raises no UpdatePoint event itself. Each check called here has a
    /// matching case in Update, and a new red point needs an entry in both places. Calling Init
    /// twice without Dispose would add Update to UpdateRedCheck a second time, and each requested
    /// check would then run twice.
    /// </summary>
    public override void Init()
    {
        RigisterEvent();
        BaseManager<PlayerManager>.Instance.CheckRealmRedData();//境界红点
        BaseManager<PlayerManager>.Instance.CheckXiuzhenRedData();//修真红点
        BaseManager<PlayerManager>.Instance.CheckHeadBorderRedData();//头像框红点
        BaseManager<SecondaryManager>.Instance.CheckRedData();//副职业
        BaseManager<AchievementManager>.Instance.CheckRedData();//成就红点
        BaseManager<TitleManager>.Instance.CheckRedData();//称谓红点
        BaseManager<MentorManager>.Instance.CheckRedData();//师徒红点
        // Six equipment checks, with the stone check on JewelManager rather than EquipSlotManager.
        // Update splits them by C_Equip_* type in the same way.
        BaseManager<EquipSlotManager>.Instance.CheckIntensifyRedData();
        BaseManager<EquipSlotManager>.Instance.CheckWashRedData();
        BaseManager<EquipSlotManager>.Instance.CheckRecastRedData();
        BaseManager<JewelManager>.Instance.CheckStoneRedData();
        BaseManager<EquipSlotManager>.Instance.CheckRefineRedData();
        BaseManager<EquipSlotManager>.Instance.CheckPolishRedData();

        BaseManager<EmailManager>.Instance.CheckRedData();
        BaseManager<FriendInfoManager>.Instance.CheckRedData();
        BaseManager<VipManager>.Instance.SignCheckRedData();
        BaseManager<GrowthInfoManager>.Instance.CheckRedData();
        BaseManager<PetManager>.Instance.CheckMainRedData();
        BaseManager<PetManager>.Instance.CheckWashRedData();
        BaseManager<PetManager>.Instance.CheckRecruitRedData();
        BaseManager<PetManager>.Instance.CheckExploreRedData();
        BaseManager<PetManager>.Instance.CheckArtifactRedData();
        BaseManager<ActivityData>.Instance.CheckRedData();
        BaseManager<ActivityManager>.Instance.CheckEightDiagramsRedData();
        BaseManager<MainCharacterSkillManager>.Instance.CheckSkillRedData();
        BaseManager<SkillTalentInfoManager>.Instance.CheckTalentRedData();
        BaseManager<XiuyuanManager>.Instance.CheckGetRedData();
        BaseManager<XiuyuanManager>.Instance.CheckInjectRedData();
        BaseManager<XiuyuanManager>.Instance.CheckUpRedData();
        BaseManager<XiuyuanManager>.Instance.CheckMeltRedData();
        BaseManager<VipManager>.Instance.CheckLoginGiftRedData();
        // The integer selects which operator activity check runs. Update reaches 2 through
        // C_Operator_Activity, 3 through C_Welfare, 4 through C_RushServe, 5 through
        // C_DailyRecharge and 6 through C_OnlineAward.
        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(2);
        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(3);
        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(4);
        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(5);
        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(6);
        BaseManager<VipManager>.Instance.CheckFirstGiftRedData();//首充
        BaseManager<TeamInfoManager>.Instance.CheckRedData();//队伍浏览
        BaseManager<GuildInfoManager>.Instance.CheckRedData();//工会浏览
        BaseManager<MapInstanceData>.Instance.CheckRedData();//连仙录
        BaseManager<FashionInfoManager>.Instance.CheckRedData();//文化
        BaseManager<FashionInfoManager>.instance.CheckFashionPhantomRedData();
        BaseManager<EquipSlotManager>.Instance.CheckPlayerEquipRedData();
        BaseManager<MonsterKillManager>.Instance.CheckRedData();//自动打怪
        BaseManager<VipManager>.Instance.MonthCardRedData();
        // These three are refreshed one by one later through C_FaBaoTransform, C_FaBaoLevelUp and
        // C_FaBaoStarUp. Only the level-up and star-up checks are also triggered by bag changes in
        // OnEntryBag; the transform check runs only on an explicit request for its type.
        BaseManager<FaBaoManager>.Instance.CheckCanTransformActive();
        BaseManager<FaBaoManager>.Instance.CheckRedPointLevelUp();
        BaseManager<FaBaoManager>.Instance.CheckRedPointStarUp();
        BaseManager<EncounterManager>.Instance.CheckTriggerPack();
        BaseManager<AwardBackManager>.instance.CheckAwardBack();
    }

    /// <summary>
    /// Central refresh for one TrackPointType: runs the check bound to that type, then broadcasts
    /// UpdatePoint carrying the same type. It is both the UpdateRedCheck subscriber and the target
    /// of every event handler below, so all refresh paths after Init pass through this switch.
    /// </summary>
    private void Update(TrackPointType type)
    {
        switch (type)
        {
            // Both realm types share one check, so either one refreshes the whole realm state. The
            // broadcast still carries whichever type was passed in.
            case TrackPointType.Realm_Breakthrough:
            case TrackPointType.Realm_Entry:
                BaseManager<PlayerManager>.Instance.CheckRealmRedData();
                break;
            case TrackPointType.Xiuzhen:
                BaseManager<PlayerManager>.Instance.CheckXiuzhenRedData();
                break;
            case TrackPointType.C_Equip_Intensify:
                BaseManager<EquipSlotManager>.Instance.CheckIntensifyRedData();
                break;
            case TrackPointType.C_Equip_Wash:
                BaseManager<EquipSlotManager>.Instance.CheckWashRedData();
                break;
            case TrackPointType.C_Equip_Recast:
                BaseManager<EquipSlotManager>.Instance.CheckRecastRedData();
                break;
            case TrackPointType.C_Equip_Stone:
                BaseManager<JewelManager>.Instance.CheckStoneRedData();
                break;
            case TrackPointType.C_Equip_Refine:
                BaseManager<EquipSlotManager>.Instance.CheckRefineRedData();
                break;
            case TrackPointType.C_Equip_Polish:
                BaseManager<EquipSlotManager>.Instance.CheckPolishRedData();
                break;
            case TrackPointType.ExpertJob://副职业
                BaseManager<SecondaryManager>.Instance.CheckRedData();
                break;
            case TrackPointType.Accomplishment://成就
                BaseManager<AchievementManager>.Instance.CheckRedData();
                break;
            case TrackPointType.TitleName://称谓
                BaseManager<TitleManager>.Instance.CheckRedData();
                break;
            case TrackPointType.Formally://师徒
                BaseManager<MentorManager>.Instance.CheckRedData();
                break;
            case TrackPointType.Friend_Apply:
                BaseManager<FriendInfoManager>.Instance.CheckRedData();
                break;
            case TrackPointType.C_Login_Gift:
                BaseManager<VipManager>.Instance.CheckLoginGiftRedData();//签到七天乐
                break;
            case TrackPointType.C_Operator_Activity:
                BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(2);//此为升级
                break;
            case TrackPointType.First_Gift:
                BaseManager<VipManager>.Instance.CheckFirstGiftRedData();//首充
                break;
            case TrackPointType.C_Pet_Main:
                BaseManager<PetManager>.Instance.CheckMainRedData();
                break;
            case TrackPointType.C_Pet_Wash:
                BaseManager<PetManager>.Instance.CheckWashRedData();
                break;
            case TrackPointType.C_Pet_Recruit:
                BaseManager<PetManager>.Instance.CheckRecruitRedData();
                break;
            case TrackPointType.C_Pet_Explore:
                BaseManager<PetManager>.Instance.CheckExploreRedData();
                break;
            case TrackPointType.Pet_Artifact:
                BaseManager<PetManager>.Instance.CheckArtifactRedData();
                break;
            case TrackPointType.Email:
                BaseManager<EmailManager>.Instance.CheckRedData();
                break;
            case TrackPointType.C_Sign:
                BaseManager<VipManager>.Instance.SignCheckRedData();
                break;
            case TrackPointType.C_SevenDays_Practice:
                BaseManager<GrowthInfoManager>.Instance.CheckRedData();
                break;
            case TrackPointType.C_Activty:
                BaseManager<ActivityData>.Instance.CheckRedData();
                break;
            case TrackPointType.C_EightDiagrams:
                BaseManager<ActivityManager>.Instance.CheckEightDiagramsRedData();
                break;
            case TrackPointType.C_Skill:
                BaseManager<MainCharacterSkillManager>.Instance.CheckSkillRedData();
                break;
            case TrackPointType.C_Talent:
                BaseManager<SkillTalentInfoManager>.Instance.CheckTalentRedData();
                break;
            case TrackPointType.Repair_ExtractAnima:
                BaseManager<XiuyuanManager>.Instance.CheckGetRedData();
                break;
            case TrackPointType.Repair_UpSteps:
                BaseManager<XiuyuanManager>.Instance.CheckUpRedData();
                break;
            case TrackPointType.Repair_SolubleYuan:
                BaseManager<XiuyuanManager>.Instance.CheckMeltRedData();
                break;
            case TrackPointType.Repair_Inject:
                BaseManager<XiuyuanManager>.Instance.CheckInjectRedData();
                break;
            case TrackPointType.C_Team_Apply:
                BaseManager<TeamInfoManager>.Instance.CheckRedData();
                break;
            case TrackPointType.C_Guild_Apply:
                BaseManager<GuildInfoManager>.Instance.CheckRedData();
                break;
            case TrackPointType.LianXianLu:
                BaseManager<MapInstanceData>.Instance.CheckRedData();
                break;
            case TrackPointType.C_Fashion:
                BaseManager<FashionInfoManager>.Instance.CheckRedData();
                break;
            case TrackPointType.C_FashionPhantom:
                BaseManager<FashionInfoManager>.Instance.CheckFashionPhantomRedData();
                break;
            case TrackPointType.C_Player_Equip:
                BaseManager<EquipSlotManager>.Instance.CheckPlayerEquipRedData();
                break;
            case TrackPointType.C_Auto_play:
                BaseManager<MonsterKillManager>.Instance.CheckRedData();
                break;
            // This is the only case that runs two checks. Update(TrackPointType.C_Welfare) runs
            // CheckOperatorActivityRedData(3), then SignCheckRedData, then raises
            // UpdatePoint(C_Welfare). C_Sign reaches SignCheckRedData on its own, so a welfare
            // refresh also covers the sign state.
            case TrackPointType.C_Welfare:
                BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(3);//升级福利
                BaseManager<VipManager>.Instance.SignCheckRedData();//七日登陆
                break;
            case TrackPointType.C_RushServe:
                BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(4);//冲榜服务
                break;
            case TrackPointType.C_DailyRecharge:
                BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(5);//每日充值
                break;
            case TrackPointType.C_OnlineAward:
                BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(6);//在线奖励
                break;
            case TrackPointType.HeadFrame:
                BaseManager<PlayerManager>.Instance.CheckHeadBorderRedData();//头像、头像框
                break;
            case TrackPointType.MonthCard:
                BaseManager<VipManager>.Instance.MonthCardRedData();//月卡
                break;
            case TrackPointType.C_FaBaoLevelUp:
                BaseManager<FaBaoManager>.Instance.CheckRedPointLevelUp();
                break;
            case TrackPointType.C_FaBaoStarUp:
                BaseManager<FaBaoManager>.Instance.CheckRedPointStarUp();
                break;
            case TrackPointType.C_FaBaoTransform:
                BaseManager<FaBaoManager>.Instance.CheckCanTransformActive();
                break;
            case TrackPointType.C_EncounterGift:
                BaseManager<EncounterManager>.Instance.CheckTriggerPack();
                break;
            case TrackPointType.C_AwardBack:
                BaseManager<AwardBackManager>.instance.CheckAwardBack();
                break;
            // Types with no case run no check, but the broadcast after the switch still fires for
            // them.
            default:
                break;
        }
        // This sits after the switch, so it fires for every call, including the default case, and
        // only after the selected check has run. Each Update call therefore produces exactly one
        // UpdatePoint. The batch handlers below raise one broadcast per type they list, not one
        // per event.
        GameEventManager.Instance.OnEvent(GameEventEnum.UpdatePoint, type);
    }

    /// <summary>
    /// Undoes Init's subscriptions. This class does not clear the red point values that the other
    /// managers have already computed.
    /// </summary>
    public override void Dispose()
    {
        DisposeEvent();
    }
    #endregion

    #region Event

    /// <summary>
    /// 注册监听红点事件
    /// </summary>
    private void RigisterEvent()
    {
        // Lets other code request a refresh for a single TrackPointType. Such requests go through
        // the same Update, so they also end in an UpdatePoint broadcast.
        RedPointsDataManager.UpdateRedCheck += Update;

        // Bag changes fan out to many types through OnEntryBag.
        GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnEntryBag);//洗筋伐髓、培元修炼
        GameEventManager.Instance.AddEvent(GameEventEnum.Friend_Audit_Update, OnApplyFriend);
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnLevelUp);//升级
        GameEventManager.Instance.AddEvent(GameEventEnum.SignInList, OnSign);//签到刷新
        GameEventManager.instance.AddEvent(GameEventEnum.Growth_Award_Refresh, OnSevenDays);
        GameEventManager.instance.AddEvent(GameEventEnum.Growth_Info_Changed, OnSevenDays);
        GameEventManager.Instance.AddEvent(GameEventEnum.ActivityList, OnActivity);//活动
        GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyChange);//货币
        // Skill_LevelUp carries a skill list and SkillLearnUpdate carries nothing, so
        // OnSkillChange has two overloads. Both ignore any payload and refresh C_Skill.
        GameEventManager.Instance.AddEvent<List<SkillInfo>>(GameEventEnum.Skill_LevelUp, OnSkillChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.SkillLearnUpdate, OnSkillChange);
        GameEventManager.Instance.AddEvent<int>(GameEventEnum.Talent_Levelup_Pos, OnTalentChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.Activity_EightDiagrams, OnEightDiagramsChange);

        // Both team events share one handler, and both guild events share another. Each pair
        // refreshes a single type.
        GameEventManager.Instance.AddEvent(GameEventEnum.TeamSelf_Update, OnTeamChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.Team_Quit, OnTeamChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Join_Audit_List_Update, OnGuildChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Self_Update, OnGuildChange);

        // All four LianXianLu responses lead to the same LianXianLu refresh; none of the response
        // bodies are read here.
        GameEventManager.instance.AddEvent<LianXianLuDetailInfoResponse>(GameEventEnum.Update_LianXianLuDetailInfo, OnLXLDetail);//连仙路广播
        GameEventManager.instance.AddEvent<LianXianLuGetAwardResponse>(GameEventEnum.Update_LianXianLuGetAward, OnLXLDetailReward);//连仙路广播
        GameEventManager.instance.AddEvent<LianXianLuDifficultyInfoResponse>(GameEventEnum.Update_LianXianLuDifficultyInfo, OnLXLDiffculty);//连仙路广播
        GameEventManager.instance.AddEvent<LianXianLuMapInfoResponse>(GameEventEnum.Update_LianXianLuMapInfo, OnLXLList);//连仙路广播

        GameEventManager.Instance.AddEvent(GameEventEnum.ActivityChest_Update, OnActivityBox);
        GameEventManager.Instance.AddEvent(GameEventEnum.OpenFunction, OnFunctionOpening);
        GameEventManager.Instance.AddEvent(GameEventEnum.EquipSlotUI_UpdateEquip, EquipSlotUpdate);
        GameEventManager.Instance.AddEvent(GameEventEnum.Fashion_ShopExpUpdate, OnFashion);
        GameEventManager.Instance.AddEvent(GameEventEnum.Fashion_ShopLevelUp, OnFashion);
        GameEventManager.instance.AddEvent(GameEventEnum.LifeSkillSingle, OnLifeSkill);
        GameEventManager.instance.AddEvent(GameEventEnum.XiuYuan_PackList, OnXiuYuanChange);
        GameEventManager.instance.AddEvent(GameEventEnum.XiuYuan_HoleList, OnXiuYuanChange);
        GameEventManager.instance.AddEvent(GameEventEnum.Pet_Explore_List, OnPetChange);

        GameEventManager.instance.AddEvent(GameEventEnum.MonsterKill_Number_Changed, OnMonsterKillNumberChanged);
        GameEventManager.instance.AddEvent(GameEventEnum.XiuZhen_List, OnXiuZhenUpdate);
        GameEventManager.instance.AddEvent<int>(GameEventEnum.Boundary_BreakThrough, OnBoundaryBreakThrough);
        GameEventManager.instance.AddEvent(GameEventEnum.Recharge_First, OnFirstRecharge);//首充红点刷新
        // Two handlers are attached to the same event. Every single-activity update therefore
        // refreshes both C_DailyRecharge and C_OnlineAward, since neither handler checks which
        // OperateActivity changed.
        GameEventManager.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnRecharge);//每日充值红点刷新
        GameEventManager.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnOnlineAwardTimeOver);//在线奖励红点刷新

        GameEventManager.instance.AddEvent(GameEventEnum.EncounterGiftsUpdate, OnEncounterGift);
        // TriggerEncounterGifts carries a TriggerPacks payload and EncounterGiftsUpdate carries
        // none, so OnEncounterGift has two overloads with the same effect.
        GameEventManager.instance.AddEvent<TriggerPacks>(GameEventEnum.TriggerEncounterGifts, OnEncounterGift);

        GameEventManager.instance.AddEvent(GameEventEnum.AwardBack, OnAwardBack);

        // FashionCultureInfo shares OnFashion with the two fashion shop events, so all three
        // refresh only C_Fashion. C_FashionPhantom is refreshed only from OnEntryBag.
        GameEventManager.instance.AddEvent(GameEventEnum.FashionCultureInfo, OnFashion);//文化信息刷新
    }

    /// <summary>
    /// 注销监听红点事件
    /// </summary>
    private void DisposeEvent()
    {
        // Every AddEvent in RigisterEvent has a matching RemoveEvent here, with the same event,
        // handler and type argument. Keep the two lists in step when adding or removing a
        // listener.
        RedPointsDataManager.UpdateRedCheck -= Update;

        GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, OnEntryBag);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Friend_Audit_Update, OnApplyFriend);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, OnLevelUp);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.SignInList, OnSign);//签到刷新
        GameEventManager.instance.RemoveEvent(GameEventEnum.Growth_Award_Refresh, OnSevenDays);
        GameEventManager.instance.RemoveEvent(GameEventEnum.Growth_Info_Changed, OnSevenDays);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.ActivityList, OnActivity);//活动
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnCurrencyChange);
        GameEventManager.Instance.RemoveEvent<List<SkillInfo>>(GameEventEnum.Skill_LevelUp, OnSkillChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.SkillLearnUpdate, OnSkillChange);
        GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.Talent_Levelup_Pos, OnTalentChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Activity_EightDiagrams, OnEightDiagramsChange);

        GameEventManager.Instance.RemoveEvent(GameEventEnum.TeamSelf_Update, OnTeamChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Team_Quit, OnTeamChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Guild_Join_Audit_List_Update, OnGuildChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Guild_Self_Update, OnGuildChange);

        GameEventManager.instance.RemoveEvent<LianXianLuDetailInfoResponse>(GameEventEnum.Update_LianXianLuDetailInfo, OnLXLDetail);//连仙路广播
        GameEventManager.instance.RemoveEvent<LianXianLuGetAwardResponse>(GameEventEnum.Update_LianXianLuGetAward, OnLXLDetailReward);//连仙路广播
        GameEventManager.instance.RemoveEvent<LianXianLuDifficultyInfoResponse>(GameEventEnum.Update_LianXianLuDifficultyInfo, OnLXLDiffculty);//连仙路广播
        GameEventManager.instance.RemoveEvent<LianXianLuMapInfoResponse>(GameEventEnum.Update_LianXianLuMapInfo, OnLXLList);//连仙路广播

        GameEventManager.Instance.RemoveEvent(GameEventEnum.ActivityChest_Update, OnActivityBox);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.OpenFunction, OnFunctionOpening);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.EquipSlotUI_UpdateEquip, EquipSlotUpdate);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Fashion_ShopExpUpdate, OnFashion);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Fashion_ShopLevelUp, OnFashion);
        GameEventManager.instance.RemoveEvent(GameEventEnum.LifeSkillSingle, OnLifeSkill);
        GameEventManager.instance.RemoveEvent(GameEventEnum.XiuYuan_PackList, OnXiuYuanChange);
        GameEventManager.instance.RemoveEvent(GameEventEnum.XiuYuan_HoleList, OnXiuYuanChange);
        GameEventManager.instance.RemoveEvent(GameEventEnum.Pet_Explore_List, OnPetChange);


        GameEventManager.instance.RemoveEvent(GameEventEnum.MonsterKill_Number_Changed, OnMonsterKillNumberChanged);
        GameEventManager.instance.RemoveEvent(GameEventEnum.XiuZhen_List, OnXiuZhenUpdate);
        GameEventManager.instance.RemoveEvent<int>(GameEventEnum.Boundary_BreakThrough, OnBoundaryBreakThrough);

        GameEventManager.instance.RemoveEvent(GameEventEnum.Recharge_First, OnFirstRecharge);//首充红点刷新
        GameEventManager.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnRecharge);//每日充值红点刷新
        GameEventManager.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnOnlineAwardTimeOver);//在线奖励红点刷新

        GameEventManager.instance.RemoveEvent(GameEventEnum.EncounterGiftsUpdate, OnEncounterGift);
        GameEventManager.instance.RemoveEvent<TriggerPacks>(GameEventEnum.TriggerEncounterGifts, OnEncounterGift);

        GameEventManager.instance.RemoveEvent(GameEventEnum.AwardBack, OnAwardBack);

        GameEventManager.instance.RemoveEvent(GameEventEnum.FashionCultureInfo, OnFashion);//文化信息刷新
    }

    private void OnFirstRecharge()
    {
        Update(TrackPointType.First_Gift);
    }

    private void OnXiuZhenUpdate()
    {
        Update(TrackPointType.Xiuzhen);
    }

    /// <summary>
    /// The breakthrough payload is ignored and the refresh goes to Xiuzhen, not to the Realm_*
    /// types.
    /// </summary>
    private void OnBoundaryBreakThrough(int x)
    {
        OnXiuZhenUpdate();
    }

    private void OnMonsterKillNumberChanged()
    {
        Update(TrackPointType.C_Auto_play);
    }

    /// <summary>
    /// Only the explore check is refreshed when the pet explore list changes.
    /// </summary>
    private void OnPetChange()
    {
        Update(TrackPointType.C_Pet_Explore);
    }

    /// <summary>
    /// LifeSkillSingle maps to ExpertJob, which Update sends to the SecondaryManager check.
    /// </summary>
    private void OnLifeSkill()
    {
        Update(TrackPointType.ExpertJob);
    }

    private void OnFashion()
    {
        Update(TrackPointType.C_Fashion);
    }
    /// <summary>
    /// ActivityChest_Update lands here and ActivityList lands in OnActivity; both end in the
    /// ActivityData check through C_Activty.
    /// </summary>
    private void OnActivityBox()
    {
        Update(TrackPointType.C_Activty);
    }

    private void EquipSlotUpdate()
    {
        Update(TrackPointType.C_Player_Equip);
    }

    /// <summary>
    /// The four LianXianLu handlers differ only in their parameter type, which each event signature
    /// requires. The argument is unused and all four refresh LianXianLu.
    /// </summary>
    private void OnLXLList(LianXianLuMapInfoResponse obj)
    {
        Update(TrackPointType.LianXianLu);
    }
    private void OnLXLDiffculty(LianXianLuDifficultyInfoResponse obj)
    {
        Update(TrackPointType.LianXianLu);
    }
    private void OnLXLDetailReward(LianXianLuGetAwardResponse obj)
    {
        Update(TrackPointType.LianXianLu);
    }
    private void OnLXLDetail(LianXianLuDetailInfoResponse obj)
    {
        Update(TrackPointType.LianXianLu);
    }

    private void OnTeamChange()
    {
        Update(TrackPointType.C_Team_Apply);
    }
    private void OnGuildChange()
    {
        Update(TrackPointType.C_Guild_Apply);
    }

    private void OnEightDiagramsChange()
    {
        Update(TrackPointType.C_EightDiagrams);
    }
    private void OnSkillChange(List<SkillInfo> skillInfos)
    {
        Update(TrackPointType.C_Skill);
    }
    private void OnSkillChange()
    {
        Update(TrackPointType.C_Skill);
    }
    private void OnTalentChange(int pos)
    {
        Update(TrackPointType.C_Talent);
    }
    /// <summary>
    /// Refreshes 14 types one after another, each with its own UpdatePoint broadcast, starting with
    /// C_Fashion and ending with Repair_SolubleYuan. Of the four Repair types, only ExtractAnima
    /// and SolubleYuan are listed; Inject and UpSteps are left to OnXiuYuanChange.
    /// </summary>
    private void OnCurrencyChange()
    {
        Update(TrackPointType.C_Fashion);
        Update(TrackPointType.C_Equip_Intensify);
        Update(TrackPointType.C_Equip_Wash);
        Update(TrackPointType.C_Equip_Recast);
        Update(TrackPointType.C_Equip_Stone);
        Update(TrackPointType.C_Equip_Refine);
        Update(TrackPointType.C_Equip_Polish);
        Update(TrackPointType.C_Activty);
        Update(TrackPointType.C_Skill);
        Update(TrackPointType.C_Talent);
        Update(TrackPointType.Xiuzhen);
        Update(TrackPointType.ExpertJob);
        Update(TrackPointType.Repair_ExtractAnima);
        Update(TrackPointType.Repair_SolubleYuan);
    }

    /// <summary>
    /// Pack or hole list changes refresh Inject, UpSteps and SolubleYuan. SolubleYuan is the one
    /// Repair type also refreshed by currency changes, and ExtractAnima is not refreshed here.
    /// </summary>
    private void OnXiuYuanChange()
    {
        Update(TrackPointType.Repair_Inject);
        Update(TrackPointType.Repair_UpSteps);
        Update(TrackPointType.Repair_SolubleYuan);
    }

    /// <summary>
    /// Refreshes 17 types: the six equipment checks, the five pet checks, skill, talent and
    /// Xiuzhen, plus C_Activty, Repair_ExtractAnima and C_EightDiagrams. C_Player_Equip and
    /// C_Fashion are not in this list.
    /// </summary>
    private void OnFunctionOpening()
    {
        Update(TrackPointType.C_Equip_Intensify);
        Update(TrackPointType.C_Equip_Wash);
        Update(TrackPointType.C_Equip_Recast);
        Update(TrackPointType.C_Equip_Stone);
        Update(TrackPointType.C_Equip_Refine);
        Update(TrackPointType.C_Equip_Polish);
        Update(TrackPointType.C_Activty);
        Update(TrackPointType.C_Skill);
        Update(TrackPointType.C_Talent);
        Update(TrackPointType.Xiuzhen);
        Update(TrackPointType.C_Pet_Main);
        Update(TrackPointType.C_Pet_Wash);
        Update(TrackPointType.C_Pet_Recruit);
        Update(TrackPointType.C_Pet_Explore);
        Update(TrackPointType.Pet_Artifact);
        Update(TrackPointType.Repair_ExtractAnima);
        Update(TrackPointType.C_EightDiagrams);
    }
    private void OnActivity()
    {
        Update(TrackPointType.C_Activty);
    }

    private void OnSevenDays()
    {
        Update(TrackPointType.C_SevenDays_Practice);
    }

    /// <summary>
    /// 刷新签到
    /// </summary>
    private void OnSign()
    {
        Update(TrackPointType.C_Sign);
    }
    /// <summary>
    /// Friend_Audit_Update refreshes Friend_Apply, which Update sends to the FriendInfoManager
    /// check.
    /// </summary>
    private void OnApplyFriend()
    {
        Update(TrackPointType.Friend_Apply);
    }

    /// <summary>
    /// Runs 18 refreshes. The last three reach operator activity checks 2, 3 and 4 through
    /// C_Operator_Activity, C_Welfare and C_RushServe, and C_Welfare also re-runs the sign check.
    /// Checks 5 and 6 are not refreshed on level up.
    /// </summary>
    private void OnLevelUp()
    {
        Update(TrackPointType.C_Equip_Intensify);
        Update(TrackPointType.C_Equip_Wash);
        Update(TrackPointType.C_Equip_Recast);
        Update(TrackPointType.C_Equip_Stone);
        Update(TrackPointType.C_Equip_Refine);
        Update(TrackPointType.C_Equip_Polish);
        Update(TrackPointType.C_Pet_Main);
        Update(TrackPointType.C_Pet_Wash);
        Update(TrackPointType.C_Pet_Recruit);
        Update(TrackPointType.C_Pet_Explore);
        Update(TrackPointType.Pet_Artifact);
        Update(TrackPointType.C_Skill);
        Update(TrackPointType.C_Talent);
        Update(TrackPointType.C_Player_Equip);
        Update(TrackPointType.Xiuzhen);
        Update(TrackPointType.C_Operator_Activity);
        Update(TrackPointType.C_RushServe);
        Update(TrackPointType.C_Welfare);
    }

    /// <summary>
    /// Runs 18 refreshes, the same count as OnLevelUp. It is the only handler that reaches
    /// C_FaBaoLevelUp, C_FaBaoStarUp and C_FashionPhantom.
    /// </summary>
    private void OnEntryBag()
    {
        Update(TrackPointType.C_Fashion);
        Update(TrackPointType.ExpertJob);
        Update(TrackPointType.C_Equip_Intensify);
        Update(TrackPointType.C_Equip_Wash);
        Update(TrackPointType.C_Equip_Recast);
        Update(TrackPointType.C_Equip_Stone);
        Update(TrackPointType.C_Equip_Refine);
        Update(TrackPointType.C_Equip_Polish);
        Update(TrackPointType.C_Pet_Main);
        Update(TrackPointType.C_Pet_Wash);
        Update(TrackPointType.C_Pet_Recruit);
        Update(TrackPointType.C_Pet_Explore);
        Update(TrackPointType.Pet_Artifact);
        Update(TrackPointType.C_Player_Equip);
        Update(TrackPointType.Xiuzhen);
        Update(TrackPointType.C_FaBaoLevelUp);
        Update(TrackPointType.C_FaBaoStarUp);
        Update(TrackPointType.C_FashionPhantom);
    }

    /// <summary>
    /// 每日充值红点刷新
    /// </summary>
    private void OnRecharge(OperateActivity obj)
    {
        Update(TrackPointType.C_DailyRecharge);
    }

    /// <summary>
    /// The OperateActivity argument is not inspected. Any single-activity update refreshes operator
    /// activity check 6, just as OnRecharge refreshes check 5 for the same event.
    /// </summary>
    private void OnOnlineAwardTimeOver(OperateActivity obj)
    {
        Update(TrackPointType.C_OnlineAward);
    }

    private void OnEncounterGift()
    {
        Update(TrackPointType.C_EncounterGift);
    }

    /// <summary>
    /// The TriggerPacks payload is not read. Both overloads refresh C_EncounterGift.
    /// </summary>
    private void OnEncounterGift(TriggerPacks _Packs)
    {
        Update(TrackPointType.C_EncounterGift);
    }

    private void OnAwardBack()
    {
        Update(TrackPointType.C_AwardBack);
    }

    #endregion

    /// <summary>
    /// Empty. This class holds no state beyond its subscriptions, and Dispose releases those.
    /// </summary>
    public override void Free() { }
}
