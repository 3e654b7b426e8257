namespace Game
{
    /// <summary>
    /// Identifiers for game and interface events. Only NONE has an explicit value. Every other
    /// member takes the previous member's value plus one, so SystemErr is 1, Game_Quality_Change 2,
    /// Game_Player_Num_Change 3, HeartBeatResponse 4 and UIClose 7. Inserting, removing or
    /// reordering a member renumbers every member below it. That changes anything stored or
    /// compared as an integer, such as Unity-serialized enum fields in scenes and prefabs,
    /// int-keyed dictionaries or arrays indexed by these values. Add new members at the end so
    /// existing numbers stay put. Renaming a member keeps its number but breaks lookups by name,
    /// such as Enum.Parse or text produced by ToString. The underlying type is int.
    /// </summary>
    public enum GameEventEnum
    {
        /// <summary>
        /// NONE is 0, which is default(GameEventEnum) and the value of any unassigned field or new
        /// array element of this type, so a check for NONE also catches values that were never set.
        /// Casting an int that matches no member gives an unnamed value rather than an error;
        /// Enum.IsDefined tells the two apart.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 系统错误
        /// Scene Manager
        /// </summary>
        SystemErr,
        /// <summary>
        /// 游戏设定改变 画质 设置面板调用
        /// Game
        /// </summary>
        Game_Quality_Change,
        /// <summary>
        /// 游戏人数改变 设置面板调用
        /// Scene Manager
        /// </summary>
        Game_Player_Num_Change,
        /// <summary>
        /// 心跳包回应
        /// Scene Manager
        /// </summary>
        HeartBeatResponse,
        /// <summary>
        /// 游戏窗口被之前调用
        /// Game
        /// </summary>
        OnBackgroundEnabled,
        /// <summary>
        /// 数字变化
        /// </summary>
        CountChange,

        /// <summary>
        /// 关闭界面
        /// </summary>
        UIClose,
        /// <summary>
        /// 分辨率变化
        /// </summary>
        Resolution_Changed,
        /// <summary>
        /// 主界面自适应
        /// </summary>
        MainUI_Adapter,
        /// <summary>
        /// 登录界面切换
        /// </summary>
        LoginUI_Switch,
        /// <summary>
        /// 状态切换跟随队伍状态
        /// </summary>
        MainUI_TeamFollow,
        /// <summary>
        /// 自动恢复满量
        /// </summary>
        Auto_Attack_Recover,
        /// <summary>
        /// 主界面恢复初始状态
        /// </summary>
        MainUI_Recover,
        /// <summary>
        /// 忍术组建状态
        /// </summary>
        MainUI_NinjaState,

        /// <summary>
        /// 上升
        /// </summary>
        Fly_Up,
        /// <summary>
        /// 下降
        /// </summary>
        Fly_Down,

        /// <summary>
        /// 键盘技能
        /// </summary>
        KeyBoard_Skill,
        /// <summary>
        /// 主界面技能
        /// </summary>
        MainUI_Skill,

        /// <summary>
        /// 进度条
        /// </summary>
        LoadingUI_Progress,
        /// <summary>
        /// 下载界面
        /// </summary>
        Loading_Download,
        /// <summary>
        /// 角色加载完成之后
        /// </summary>
        Update_EnterMapLoadFinsh,

        /// <summary>
        /// 服务器选择
        /// </summary>
        ServerSelectUI_OnServerSelect,

        /// <summary>
        /// 等级修改
        /// </summary>
        Server_Level,
        /// <summary>
        /// 面板打开
        /// </summary>
        UIPanel_Open,
        /// <summary>
        /// 面板状态改变
        /// </summary>
        Update_UIPanel_OpenState,
        /// <summary>
        /// 射线找点
        /// </summary>
        CameraRayCastNavMesh,
        /// <summary>
        /// 近战水纹
        /// </summary>
        CameraWaterWave,

        /// <summary>
        /// 物品合成
        /// </summary>
        Goods_Compose,

        /// <summary>
        /// 名字变化
        /// </summary>
        Goods_NameChange,
        /// <summary>
        /// 背包界面物品数量更新
        /// </summary>
        BackPackUI_UpdateItem,

        /// <summary>
        /// 物品扣除
        /// </summary>
        BackPack_Remove,
        /// <summary>
        /// 临时背包
        /// </summary>
        BackPackUI_BackTemp_Toggle,
        /// <summary>
        /// 装备
        /// </summary>
        EquipSlotUI_UpdateEquip,

        /// <summary>
        /// 合成面板更新
        /// </summary>
        Compound_Update,

        /// <summary>
        /// 锻造系统
        /// </summary>
        BodySlotUI_UpdateSlotUpgrade,

        /// <summary>
        /// 角色属性刷新
        /// </summary>
        PlayerAttributeUpdate,
        /// <summary>
        /// 选择角色Buff更新
        /// </summary>
        SelectCharacterBuffUpdate,
        /// <summary>
        /// 当前角色处于的安全区改变
        /// </summary>
        MainCharacterSafeAreaReport,
        /// <summary>
        /// 主角色Buff更新
        /// </summary>
        MainCharacterBuffUpdate,
        /// <summary>
        /// 主角经验Buff刷新
        /// </summary>
        MainCharacterExpBuffUpdate,
        /// <summary>
        /// 主角受击
        /// </summary>
        MainCharacterBeHurt,
        /// <summary>
        /// 主角技能释放
        /// </summary>
        MainCharacterPreSkillCast,
        /// <summary>
        /// 主角技能释放
        /// </summary>
        MainCharacterPreSkillOff,
        /// <summary>
        /// 主角PK状态改变
        /// </summary>
        MainCharacterPKStateChanged,
        /// <summary>
        /// 主角红名值改变
        /// </summary>
        MainCharacterPKValueChanged,
        /// <summary>
        /// 主角自动战斗改变
        /// </summary>
        MainCharacterAutoFightChanged,
        /// <summary>
        /// 自动挂机主任务开始
        /// </summary>
        MainCharacterAutoTaskStart,
        /// <summary>
        /// 自动挂机主任务结束
        /// </summary>
        MainCharacterAutoTaskStop,
        /// <summary>
        /// 角色主状态改变
        /// </summary>
        MainCharacterStateChanged,
        /// <summary>
        /// 主角等级刷新
        /// </summary>
        MainCharacterLevelUp,
        /// <summary>
        /// 角色经验变化
        /// </summary>
        MainCharacterExpChange,
        /// <summary>
        /// 角色修改武器
        /// </summary>
        MainCharacterWeaponChanged,
        /// <summary>
        /// 角色修改装备
        /// </summary>
        MainCharacterFashionChanged,
        /// <summary>
        /// 经验发生变化
        /// </summary>
        ExpChanged,
        /// <summary>
        /// 主角生命
        /// </summary>
        MainCharacterHPChange,
        /// <summary>
        /// 称号变化
        /// </summary>
        TitleChange,

        /// <summary>
        /// 寻路
        /// </summary>
        MainCharacterAutoMoveOver,
        /// <summary>
        /// 视角切换
        /// </summary>
        MainCharacterMapEnter,

        /// <summary>
        /// 主角飞行鞋刷新
        /// </summary>
        MainCharacterFlyShoes,
        /// <summary>
        /// 主角死亡
        /// </summary>
        MainCharacterDead,
        /// <summary>
        /// 其他角色死亡
        /// </summary>
        OtherCharacterDead,
        /// <summary>
        /// 角色状态更新
        /// </summary>
        MainCharacterDeadStateUpdate,
        /// <summary>
        /// 阴阳变化
        /// </summary>
        MainCharacterFlagStateChanged,

        /// <summary>
        /// 进入采集区
        /// </summary>
        MainCharacterCollectionEnter,
        /// <summary>
        /// 退出采集区
        /// </summary>
        MainCharacterCollectionExit,

        /// <summary>
        /// 跳出战斗
        /// </summary>
        MainCharacterFightStateChanged,

        /// <summary>
        /// Vip刷新
        /// </summary>
        MainCharacterVIPLevelChanged,

        /// <summary>
        /// 新手特殊事件
        /// </summary>
        BeginnerGuideSpecialEvent,
        /// <summary>
        /// 引导开始
        /// </summary>
        BeginnerGuideBegin,

        /// <summary>
        /// 引导事件
        /// </summary>
        GuideEvent,

        /// <summary>
        /// 技能升级
        /// </summary>
        SkillLearnUpdate,
        /// <summary>
        /// 技能伤害
        /// </summary>
        SkillHurtHUD,
        /// <summary>
        /// 技能槽
        /// </summary>
        Skill_Hotkey_update,
        /// <summary>
        /// 术式设置
        /// </summary>
        Skill_Cast,
        /// <summary>
        /// 等级上升
        /// </summary>
        Fight_Setting_Update,
        /// <summary>
        /// 技能升级
        /// </summary>
        Skill_LevelUp,

        /// <summary>
        /// 场景加载完毕
        /// </summary>
        SceneLoadOver,
        /// <summary>
        /// 地图开始加载
        /// </summary>
        SceneStartLoad,
        /// <summary>
        /// 选中角色
        /// </summary>
        Actor_Select,

        /// <summary>
        /// 屏幕头顶提示
        /// </summary>
        MoveTips,
        
        /// <summary>
        /// 更新绳索信息
        /// </summary>
        Update_Inhaul_Cable,
        /// <summary>
        /// 属性变化
        /// </summary>
        AttrChange,
        /// <summary>
        /// 2D排序显示
        /// </summary>
        SortingOrderChange,


        /// <summary>
        /// 背包块解锁
        /// </summary>
        Backpack_Block_Unlock,
        /// <summary>
        /// 背包物品更新
        /// </summary>
        Backpack_Item_Update,
        /// <summary>
        /// 品质出售
        /// </summary>
        BackPackUI_QualitySell,
        /// <summary>
        /// 获得新的物品
        /// </summary>
        NewBackPackItem,

        /// <summary>
        /// 连接物品
        /// </summary>
        ItemLinkACK,

        /// <summary>
        /// npc对话开始
        /// </summary>
        NPCTalkStart,
        /// <summary>
        /// 击杀怪物数目刷新
        /// </summary>
        MonsterKill_Number_Changed,
        /// <summary>
        /// 刷新
        /// </summary>
        Task_OnlyNumber_Update,
        /// <summary>
        /// 任务变化
        /// </summary>
        Task_Update,
        /// <summary>
        /// 任务添加
        /// </summary>
        Task_Add,
        /// <summary>
        /// 任务完成刷新
        /// </summary>
        Task_Over,
        /// <summary>
        /// 任务寻路
        /// </summary>
        Task_Move,
        /// <summary>
        /// 悬赏任务的整体状态变更
        /// </summary>
        Task_OfferRefresh,
        /// <summary>
        /// 悬赏任务的次数变更
        /// </summary>
        Task_OfferCountRefresh,
        /// <summary>
        /// 货币变化通知
        /// </summary>
        Currency_Changed,
        /// <summary>
        /// 货币变化(Add/Remove)通知
        /// </summary>
        Currency_ChangedType,
        /// <summary>
        /// 采集数目返回
        /// </summary>
        Collect_Gather,
        /// <summary>
        /// 采集完成
        /// </summary>
        Collect_Completed,

        /// <summary>
        /// 小地图添加角色
        /// </summary>
        MiniMap_AddCharacter,
        /// <summary>
        /// 小地图移除角色
        /// </summary>
        MiniMap_RemoveCharacter,
        /// <summary>
        /// 双人副本倒计时显示
        /// </summary>
        MutilPlayerEnterMapMessage,

        /// <summary>
        /// 世界Boss状态更改
        /// </summary>
        WorldBoss_Update,
        /// <summary>
        /// 公会列表刷新
        /// </summary>
        Guild_List_Update,
        /// <summary>
        /// 刷新
        /// </summary>
        Guild_Self_Update,
        /// <summary>
        /// 成员列表刷新
        /// </summary>
        Guild_Members_Update,
        /// <summary>
        /// 公会面板信息
        /// </summary>
        Guild_Members_PanelInfo,
        /// <summary>
        /// 申请时间
        /// </summary>
        Guild_Apply_Time,
        /// <summary>
        /// 建筑状态
        /// </summary>
        Guild_Buildings_Update,
        /// <summary>
        /// 悬赏信息
        /// </summary>
        Guild_Practice_Update,
        /// <summary>
        /// 科技信息
        /// </summary>
        Guild_Science_Update,

        /// <summary>
        /// 创建公会返回
        /// </summary>
        Guild_Create_Response,
        /// <summary>
        /// 公会权限改变
        /// </summary>
        Guild_Permission_Update,
        /// <summary>
        /// 公会权限返回
        /// </summary>
        Guild_Permission_Update_Result,
        /// <summary>
        /// 加入公会
        /// </summary>
        Guild_Join_Result,
        /// <summary>
        /// 退出公会
        /// </summary>
        Guild_Exit_Result,
        /// <summary>
        /// 加入公会审批
        /// </summary>
        Guild_Join_Audit_Result,
        /// <summary>
        /// 审批列表更新
        /// </summary>
        Guild_Join_Audit_List_Update,
        /// <summary>
        /// 打开审批列表提示
        /// </summary>
        Guild_Audit_List_Hint_Open,
        /// <summary>
        /// 关闭审批列表提示
        /// </summary>
        Guild_Audit_List_Hint_Close,
        /// <summary>
        /// 公会公告修改
        /// </summary>
        Guild_Update_Notice_Result,
        /// <summary>
        /// 公会宣言
        /// </summary>
        Guild_Post_Modify_Result,
        /// <summary>
        /// 解散公会时间返回
        /// </summary>
        Guild_Dissolve_Guild_Result,

        /// <summary>
        /// 建筑升级
        /// </summary>
        Guild_Building_Levelup_Result,
        /// <summary>
        /// 悬赏升级
        /// </summary>
        Guild_Practice_Update_Levelup,
        /// <summary>
        /// 科技升级
        /// </summary>
        Guild_Science_Levelup_Result,
        /// <summary>
        /// 科技升级本地
        /// </summary>
        Guild_Science_Levelup,
        /// <summary>
        /// 公会拍卖物品刷新
        /// </summary>
        Guild_Auction_Item_List_Update,
        /// <summary>
        /// 拍卖出价刷新
        /// </summary>
        Guild_Auction_Bid_Update,
        /// <summary>
        /// 拍卖物品选中
        /// </summary>
        Guild_Auction_Item_Select,
        /// <summary>
        /// 拍卖出价记录刷新
        /// </summary>
        Guild_Auction_Record_Update,
        /// <summary>
        /// 选择创建sprite
        /// </summary>
        Guild_Create_Select_Icon,
        /// <summary>
        /// 公会挂机
        /// </summary>
        Guild_GuaJi_UpdateInfo,
        /// <summary>
        /// 购买biaoqidan
        /// </summary>
        Guild_GuaJi_BuyResult,
        /// <summary>
        /// 公会boss状态刷新
        /// </summary>
        GuildBoss_BossInfo_Update,
        /// <summary>
        /// 公会boss状态刷新
        /// </summary>
        GuildBoss_Local_Damage_Update,
        /// <summary>
        /// 公会boss状态刷新
        /// </summary>
        GuildBoss_Local_Damage_Runtime_Update,
        /// <summary>
        /// 公会boss状态刷新
        /// </summary>
        GuildBoss_World_Guild_Percent_Update,
        /// <summary>
        /// 公会boss发送申请
        /// </summary>
        GuildBossApply_Update,
        /// <summary>
        /// 队伍玩家选择
        /// </summary>
        TeamPlayer_Select,
        /// <summary>
        /// 队伍目标父选择
        /// </summary>
        TeamTarget_Parent_Select,
        /// <summary>
        /// 队伍目标子选择
        /// </summary>
        TeamTarget_Child_Select,
        /// <summary>
        /// 队伍目标子选择
        /// </summary>
        TeamTarget_Changed,
        /// <summary>
        /// 附近玩家请求
        /// </summary>
        Team_Near,
        /// <summary>
        /// 附近玩家刷新
        /// </summary>
        TeamNearBy_Update,
        /// <summary>
        /// 队伍列表刷新
        /// </summary>
        TeamList_Update,
        /// <summary>
        /// 刷新
        /// </summary>
        TeamSelf_Update,
        /// <summary>
        /// 组队邀请
        /// </summary>
        Team_Invite,
        /// <summary>
        /// 组队邀请
        /// </summary>
        Team_Follow,
        /// <summary>
        /// 退队伍
        /// </summary>
        Team_Quit,
        /// <summary>
        /// 个人状态改变
        /// </summary>
        TeamState_Update,
        /// <summary>
        /// 发送组队广播频率
        /// </summary>
        TeamRecruit,
        /// <summary>
        /// 更新所有队员跟随选项
        /// </summary>
        Team_FollowState_Change,
        /// <summary>
        /// 更新自动匹配选项
        /// </summary>
        Team_AutoMapping_Change,
        /// <summary>
        /// 添加好友
        /// </summary>
        Friend_Contact_Add,
        /// <summary>
        /// 最近列表刷新
        /// </summary>
        Friend_Recent_Update,
        /// <summary>
        /// 全部列表刷新
        /// </summary>
        Friend_All_Update,
        /// <summary>
        /// 搜索列表刷新
        /// </summary>
        Friend_Search_Update,
        /// <summary>
        /// 增删拉黑
        /// </summary>
        Friend_Opearation,
        /// <summary>
        /// 好友信息刷新
        /// </summary>
        Friend_Audit_Update,

        /// <summary>
        /// 好友申请信息
        /// </summary>
        Friend_Audit_Add,
        /// <summary>
        /// 好友是否有申请
        /// </summary>
        Friend_Audit_Check,
        /// <summary>
        /// 好友申请通知
        /// </summary>
        Friend_Audit_Notice,
        /// <summary>
        /// 好友弹出新联系人
        /// </summary>
        Friend_Contact_List_Pop,
        /// <summary>
        /// 任务添加好友
        /// </summary>
        Quest_Friend_Suggest,
        /// <summary>
        ///  仇人探索
        /// </summary>
        Friend_EnemyExplore,
        /// <summary>
        ///  复仇相关信息刷新
        /// </summary>
        Update_IsRevenge,
        /// <summary>
        ///  天赋列表
        /// </summary>
        Talent_List_Update,
        /// <summary>
        ///   天赋升级位置返回
        /// </summary>
        Talent_Levelup_Pos,
        /// <summary>
        ///   天赋升级返回
        /// </summary>
        Talent_Levelup_Result,
        /// <summary>
        ///   天赋点数量
        /// </summary>
        Talent_PointSource_Update,
        /// <summary>
        ///   天赋购买返回
        /// </summary>
        Talent_PointBuy_Result,
        /// <summary>
        ///  天赋重置返回
        /// </summary>
        Talent_Reset_Result,
        /// <summary>
        /// 宝石镶嵌
        /// </summary>
        Jewel_Inlay,
        /// <summary>
        /// 宝石升级
        /// </summary>
        Jewel_LevelUp,

        /// <summary>
        /// 宝藏挖掘
        /// </summary>
        Treasure_Dig,
        /// <summary>
        /// 宝藏移除
        /// </summary>
        Treasure_Remove,
        /// <summary>
        /// 宝藏移动
        /// </summary>
        Treasure_Move,

        /// <summary>
        /// 装备强化
        /// </summary>
        Equip_Intensify,
        /// <summary>
        /// 装备强化
        /// </summary>
        Equip_Intensify_Result,
        /// <summary>
        /// 装备重铸
        /// </summary>
        Equip_Recast,
        /// <summary>
        /// 装备重铸保存
        /// </summary>
        Equip_RecastSave,
        /// <summary>
        /// 装备重铸锁定
        /// </summary>
        Equip_RecastLock,
        /// <summary>
        /// 装备预览
        /// </summary>
        Equip_Preview,
        /// <summary>
        /// 装备选中物品(装备)
        /// </summary>
        Equip_Item,
        /// <summary>
        /// 装备继承选中
        /// </summary>
        Equip_Inherit_Selected,
        /// <summary>
        /// 装备继承返回
        /// </summary>
        Equip_Inherit_Result,
        /// <summary>
        /// 装备强化附魂
        /// </summary>
        Equip_Intensify_Awaken,
        /// <summary>
        /// 装备洗魂
        /// </summary>
        Equip_PosClear,
        /// <summary>
        /// 装备洗魂列表
        /// </summary>
        Equip_PosClear_List,
        /// <summary>
        /// 装备洗魂保存
        /// </summary>
        Equip_PosClear_Save,
        /// <summary>
        /// 装备洗魂锁定
        /// </summary>
        Equip_PosClear_Lock,
        /// <summary>
        /// 装备提纯
        /// </summary>
        Equip_Refine,
        /// <summary>
        /// 装备提纯选中
        /// </summary>
        Equip_Refine_Select,
        /// <summary>
        /// 装备抛光
        /// </summary>
        Equip_Polish,
        /// <summary>
        /// 装备抛光保存
        /// </summary>
        Equip_Polish_Save,

        /// <summary>
        /// 活动列表
        /// </summary>
        ActivityList,
        /// <summary>
        /// 活动列表更新
        /// </summary>
        ActivityList_Update,
        /// <summary>
        /// 活动滤镜切换
        /// </summary>
        ActivityList_Filter,
        /// <summary>
        /// 远古吞噬更新
        /// </summary>
        ActivityItem_Update,
        /// <summary>
        /// 每日寻宝宝箱更新
        /// </summary>
        ActivityChest_Update,
        /// <summary>
        /// 守护灵阵
        /// </summary>
        Activity_EightDiagrams,
        /// <summary>
        /// 守护灵阵抽奖
        /// </summary>
        Activity_EightDiagrams_LuckDraw,
        /// <summary>
        /// 成长基金刷新
        /// </summary>
        Growth_Info_Changed,
        /// <summary>
        /// 成长基金更新
        /// </summary>
        Growth_Award_Refresh,
        /// <summary>
        /// 商店列表刷新
        /// </summary>
        ShopList_Update,
        /// <summary>
        /// 购买返回
        /// </summary>
        Shop_Buy,
        /// <summary>
        /// 商店物品购买通知
        /// </summary>
        BuyItem,
        /// <summary>
        /// 商店物品购买通知
        /// </summary>
        Shop_Num_List,

        /// <summary>
        /// 功能解锁
        /// </summary>
        FunctionOpen_Success,
        /// <summary>
        /// 功能领取解锁奖励
        /// </summary>
        FunctionOpen_Get,
        /// <summary>
        /// 功能解锁播放结束
        /// </summary>
        FunctionOpen_EffectOver,
        /// <summary>
        /// 功能解锁飞行结束
        /// </summary>
        FunctionFly_Over,
        /// <summary>
        /// 技能解锁
        /// </summary>
        SkillOpen,
        /// <summary>
        /// OpenFunction is numbered one past SkillOpen. Its value is distinct from
        /// FunctionOpen_Success and the other FunctionOpen_ members, so a comparison against one
        /// never matches the others.
        /// </summary>
        OpenFunction,
        /// <summary>
        /// 幻化系统开启关闭
        /// </summary>
        Fashion_Open_State,
        /// <summary>
        /// 角色幻化刷新
        /// </summary>
        Fashion_Refresh,
        /// <summary>
        /// 角色幻化装备
        /// </summary>
        Fashion_Put_Refresh,
        /// <summary>
        /// 幻化槽
        /// </summary>
        FashionSlot_OnSelect,
        /// <summary>
        /// 幻化列表选中
        /// </summary>
        FashionItem_OnSelect,
        /// <summary>
        /// 商店升级操作
        /// </summary>
        Fashion_ShopLevelUp,
        /// <summary>
        /// 商店经验变化
        /// </summary>
        Fashion_ShopExpUpdate,
        /// <summary>
        /// 神装状态更新
        /// </summary>
        FashionStateUpdate,
        /// <summary>
        /// 幻化道具类型颜色改变
        /// </summary>
        FashionItemColor,
        /// <summary>
        /// 幻化道具时间改变
        /// </summary>
        FashionItemTimer,

        /// <summary>
        /// 坐骑状态更新
        /// </summary>
        MountState_Refresh,
        /// <summary>
        /// 服务器聊天响应
        /// </summary>
        Chat_ResChat,
        /// <summary>
        /// 服务器谁聊天回应
        /// </summary>
        Chat_ResFriendChat,
        /// <summary>
        /// 选择私聊玩家发送
        /// </summary>
        Chat_Private_Target_Select,
        /// <summary>
        /// 变更权限通知
        /// </summary>
        ResGuildMoveChatJurisdiction,
        /// <summary>
        /// 频道切换  用于红点
        /// </summary>
        Chat_ChannelSwitch,
        /// <summary>
        /// 大喇叭频道内容
        /// </summary>
        Chat_Big,
        /// <summary>
        /// 实时语音：查看实时语音成员
        /// </summary>
        Chat_RealtimeVoice,
        /// <summary>
        /// 有新的消息来了
        /// </summary>
        Private_Chat_New_Message,
        /// <summary>
        /// 接受私聊人数
        /// </summary>
        Private_Chat_New_Message_Update,
        /// <summary>
        /// 点击陌生人身上的按钮
        /// </summary>
        Private_Chat_With_Stranger,
        /// <summary>
        /// 鼠标松开发送
        /// </summary>
        VoiceOnUp,
        /// <summary>
        /// 语音转换成文字完毕
        /// </summary>
        VoiceCheckOver,
        /// <summary>
        /// 进入队伍通知RongCloud改变当前房间聊天
        /// </summary>
        EntryTeamVoice,
        /// <summary>
        /// 退出队伍或者公会
        /// </summary>
        QuitGuildVoice,
        /// <summary>
        /// NPC面板显示状态
        /// </summary>
        Npc_Panel_State,

        /// <summary>
        /// 咨询问卷列表请求
        /// </summary>
        WorldQuestionListResponse,
        /// <summary>
        /// 咨询问卷选中请求
        /// </summary>
        WorldQuestionSelectResponse,
        /// <summary>
        /// 推送咨询开始
        /// </summary>
        WorldQuestionPushResponse,
        /// <summary>
        /// 完成问卷请求
        /// </summary>
        WorldQuestionFinishRes,

        /// <summary>
        /// 点击聊天物品
        /// </summary>
        OnItemLink,
        /// <summary>
        /// 分享物品
        /// </summary>
        SendItemLink,

        /// <summary>
        /// 答题活动开始
        /// </summary>
        ExamQuestionEntry,
        /// <summary>
        /// 答题列表请求
        /// </summary>
        ExamQuestionListRes,
        /// <summary>
        /// 答题请求选中
        /// </summary>
        ExamQuestionSelectRes,
        /// <summary>
        /// 答题开始倒计时
        /// </summary>
        ExamQuestionJoinRes,
        /// <summary>
        /// 答题领取答案倒计时
        /// </summary>
        ExamChangeNext,
        /// <summary>
        /// 完成问卷请求
        /// </summary>
        ExamQuestionFinishRes,
        /// <summary>
        /// 开启正确错误显示
        /// </summary>
        ExamQuestionShow,
        /// <summary>
        /// 刷新到时间state=2
        /// </summary>
        ExamFinish,
        /// <summary>
        /// NPC寻路
        /// </summary>
        ExamNPCNav,

        /// <summary>
        /// 邮件未查看数
        /// </summary>
        Email_Count_Add,
        /// <summary>
        /// 邮件更新
        /// </summary>
        Email_Update,
        /// <summary>
        /// 修改邮件状态
        /// </summary>
        Email_Modify,
        /// <summary>
        /// 全部领取
        /// </summary>
        Email_CollectAll,
        /// <summary>
        /// 删除全部
        /// </summary>
        Email_DeleteAll,
        /// <summary>
        /// 收到系统通知新邮件
        /// </summary>
        Email_Notice,
        /// <summary>
        /// 签到推送
        /// </summary>
        Sign_Activity_Push,
        /// <summary>
        /// 摇签
        /// </summary>
        Sign_Divination,
        /// <summary>
        /// 解签
        /// </summary>
        Sign_Solution,
        /// <summary>
        /// 签到倒计时
        /// </summary>
        Sign_Record_Time,
        /// <summary>
        /// 签到关闭所有按钮声音特效
        /// </summary>
        Sign_Close_All,

        /// <summary>
        /// 显示交互界面
        /// </summary>
        InteractiveUpdate,
        /// <summary>
        /// 交互界面选中角色切换状态
        /// </summary>
        InteractiveStatus,
        /// <summary>
        /// 举报玩家成功
        /// </summary>
        ReportPlayer,
        /// <summary>
        /// 查看详细属性
        /// </summary>
        InteractiveCheck,
        /// <summary>
        /// 创角界面更新
        /// </summary>
        Delete_Player_Update,
        /// <summary>
        /// 选角色界面更新
        /// </summary>
        PlayerList_Update,
        /// <summary>
        /// 主角受击
        /// </summary>
        Character_Hurt_Play,
        /// <summary>
        /// 点击关掉决斗界面
        /// </summary>
        Character_Duel_Exit,
        /// <summary>
        /// 更新服务器列表
        /// </summary>
        Update_Login_ResServerList,
        /// <summary>
        /// 当前登录状态
        /// </summary>
        Update_Login_ResTokenLoginSuccess,
        /// <summary>
        /// 华丽登录成功
        /// </summary>
        Regist_Fast_Success,
        /// <summary>
        /// 改变战斗状态
        /// </summary>
        ChangeBuff,
        /// <summary>
        /// 摇一摇列表返回
        /// </summary>
        DropShakeNumberListRes,
        /// <summary>
        /// 刷新掉落
        /// </summary>
        UpdateAreaDropItem,
        /// <summary>
        /// DropShakeNumberListResult is a separate member from DropShakeNumberListRes above,
        /// numbered one past UpdateAreaDropItem. The two names differ only in their suffix, and a
        /// value equal to one never equals the other.
        /// </summary>
        DropShakeNumberListResult,
        /// <summary>
        /// 点击摇一摇掉落物品
        /// </summary>
        DropItemClickEvent,

        /// <summary>
        /// 历练点击第一次开始卡牌刷新
        /// </summary>
        FiveElement_Start_Select,
        /// <summary>
        /// 五行SK列表返回
        /// </summary>
        FiveElement_FiveSpirit_List,
        /// <summary>
        /// 五行服务器推送
        /// </summary>
        FiveElement_FiveSpirit_Get,
        /// <summary>
        /// 五行获取点击请求
        /// </summary>
        FiveElement_FiveSpirit_Pick,
        /// <summary>
        /// 五行SK升级包裹返回
        /// </summary>
        FiveElement_SpiritArray_PackList,
        /// <summary>
        /// 五行SK升级包裹操作
        /// </summary>
        FiveElement_SpiritArray_PackUpdate,
        /// <summary>
        /// 五行SK升级转移
        /// </summary>
        FiveElement_SpiritArray_Exchange,
        /// <summary>
        /// 五行SK背包升级
        /// </summary>
        FiveElement_SpiritArray_Equip,
        /// <summary>
        /// 五行SK等级提升
        /// </summary>
        FiveElement_SpiritArray_Quality,
        /// <summary>
        /// 五行SK吞噬SK
        /// </summary>
        FiveElement_SpiritArray_Swallow,
        /// <summary>
        /// 五行SK剥离
        /// </summary>
        FiveElement_SpiritArray_Resolve,
        /// <summary>
        /// 五行SK 等级刷新
        /// </summary>
        FiveElement_SpiritArray_SR_Update,
        /// <summary>
        /// 境界升级
        /// </summary>
        FiveElement_RealmSelect_Up,

        /// <summary>
        /// 排行列表刷新
        /// </summary>
        Ranking_Update,
        /// <summary>
        /// 排行榜奖励领取
        /// </summary>
        Ranking_Award,
        /// <summary>
        /// 冲榜信息刷新
        /// </summary>
        Ranking_Rush_Server,

        /// <summary>
        /// 请求伤害判定
        /// </summary>
        SM_MainCharacter_Hurt_Request,
        /// <summary>
        /// 触发器事件
        /// </summary>
        SM_Event_Trigger,
        /// <summary>
        /// 人物死亡
        /// </summary>
        SM_Person_Dead,

        /// <summary>
        /// 副本记录推送
        /// </summary>
        Update_MapInstanceRecords,
        /// <summary>
        /// 副本进入
        /// </summary>
        Update_MapInstanceEnter,
        /// <summary>
        /// 副本通关
        /// </summary>
        Update_MapInstanceFinish,
        /// <summary>
        /// 副本伤害
        /// </summary>
        Update_MapInstance_DamageRecord,
        /// <summary>
        /// 技能怪物信息
        /// </summary>
        MapInstanceInfoChange,
        /// <summary>
        /// 巴别排行刷新
        /// </summary>
        Update_BabelRank,
        /// <summary>
        /// 巴别首通奖励领取
        /// </summary>
        Update_ReceiveBabelAward,
        /// <summary>
        /// 巴别基础信息
        /// </summary>
        Update_BabelBaseInfo,

        /// <summary>
        /// 请求机器人列表返回
        /// </summary>
        Update_RobotList,
        /// <summary>
        /// 雇佣风魔导航请求
        /// </summary>
        Update_EmployRobot,
        /// <summary>
        /// 副本挂机导航状态
        /// </summary>
        Update_MapInstanceNavigation,


        /// <summary>
        /// 连线炼信息
        /// </summary>
        Update_LianXianLuMapInfo,
        /// <summary>
        /// 十个难度信息
        /// </summary>
        Update_LianXianLuDifficultyInfo,
        /// <summary>
        /// 十个难度详细信息
        /// </summary>
        Update_LianXianLuDetailInfo,
        /// <summary>
        /// 领取奖励刷新
        /// </summary>
        Update_LianXianLuGetAward,

        /// <summary>
        /// 仙魔界信息
        /// </summary>
        Update_XianMoJieInfo,
        /// <summary>
        /// 银两副本信息
        /// </summary>
        Update_SilverInstanceLayer,
        /// <summary>
        /// 膜拜副本随机位置变更
        /// </summary>
        Update_MapinstanceEvent,

        /// <summary>
        /// 聚灵丹BUff
        /// </summary>
        Update_JuLingPillTime,

        /// <summary>
        /// 乾坤练信息
        /// </summary>
        Update_QianKunLianInfo,


        /// <summary>
        /// 征讨天魔排名
        /// </summary>
        Update_ZhengTaoTianMoRank,
        /// <summary>
        /// 征讨天魔阶段
        /// </summary>
        Update_ZhengTaoTianMoStage,

        /// <summary>
        /// 战场信息
        /// </summary>
        Update_BattleInfo,
        /// <summary>
        /// 战场传送返回
        /// </summary>
        Update_EnterBattle,
        /// <summary>
        /// 战场传送确认返回
        /// </summary>
        Update_EnterBattleConfirm,

        /// <summary>
        /// 天命战场统计
        /// </summary>
        Update_DestinyBattleStatisticsInfo,
        /// <summary>
        /// 天命战场个人信息
        /// </summary>
        Update_DestinyBattleInfo,
        /// <summary>
        /// 天命战场任务列表
        /// </summary>
        Update_DestinyBattleTaskList,
        /// <summary>
        /// 天命战场任务领取
        /// </summary>
        Update_DestinyBattleTaskAccept,
        /// <summary>
        /// 天命战场推送消息
        /// </summary>
        Update_Destiny_BattlePush,
        /// <summary>
        /// 夺旗战推送
        /// </summary>
        Update_Flag_BattlePush,

        /// <summary>
        /// 首次开启战场
        /// </summary>
        GuildBattle,
        /// <summary>
        /// 关闭推送专用
        /// </summary>
        Close_Push,

        /// <summary>
        /// 隐藏Lasuo 界面
        /// </summary>
        Hide_LaSuo_Push,
        /// <summary>
        /// 刷新血条
        /// </summary>
        Update_LaSuo_Push,
        /// <summary>
        /// 伤害记录专用于刷新血量
        /// </summary>
        Update_BattleDamageRecord,

        /// <summary>
        /// 夺旗战报名界面
        /// </summary>
        Update_FlagBattleInfo,
        /// <summary>
        /// 夺旗战 是否可以领取KD战利品
        /// </summary>
        Update_FlagBoxAwardGet,
        /// <summary>
        /// 夺旗战报名
        /// </summary>
        Update_FlagApply,
        /// <summary>
        /// 状态改变
        /// </summary>
        Update_FlagStatus,
        /// <summary>
        /// 夺旗战统计
        /// </summary>
        Update_FlagBattleStatistics,
        /// <summary>
        /// 夺旗战死亡推送
        /// </summary>
        Update_FlagBattleFinsh,
        /// <summary>
        /// 更新队伍信息
        /// </summary>
        Update_FlagBattleTeamInfo,
        /// <summary>
        /// 更新个人信息
        /// </summary>
        Update_FlagBattleSingle,

        /// <summary>
        /// 公会宣战成功
        /// </summary>
        Update_DeclareGuild,
        /// <summary>
        /// 公会宣战推送通知
        /// </summary>
        Update_DeclareGuildNotice,
        /// <summary>
        /// 宣战信息
        /// </summary>
        Update_GuildDeclareWarInfo,
        /// <summary>
        /// 宣战修改冷却时间
        /// </summary>
        Update_GuildDeclareWarChange,
        /// <summary>
        /// 攻守两方统计状态值
        /// </summary>
        Update_GuildDeclareWarStatistics,
        /// <summary>
        /// 通知大厅状态
        /// </summary>
        Update_GuildDeclareWarNoticeHandle,

        /// <summary>
        /// 领取战场积分奖励
        /// </summary>
        Update_BattleIntegralAwardGet,
        /// <summary>
        /// 刷新战场积分信息
        /// </summary>
        Update_BattleIntegralAwardInfo,

        /// <summary>
        /// 公会挑战开始通知
        /// </summary>
        Update_GuildChallengeStartNotice,
        /// <summary>
        /// 公会挑战结果通知
        /// </summary>
        Update_GuildChallengeResult,
        /// <summary>
        /// 请求公会成员列表
        /// </summary>
        Update_GuildChellengeMemberList,
        /// <summary>
        /// 请求个人数据统计
        /// </summary>
        Update_GuildChallengeBattleInfo,
        /// <summary>
        /// 公会挑战记录
        /// </summary>
        Update_GuildChallengeNewest,

        /// <summary>
        /// 天命战场排行榜
        /// </summary>
        Update_DestinyBattleRanking,

        /// <summary>
        /// 战场杀人记录
        /// </summary>
        Update_BattleBeatResponse,

        /// <summary>
        /// 一对一绝顶战场刷新
        /// </summary>
        Update_ArenaInfo,
        /// <summary>
        /// 绝顶之战挑战公示
        /// </summary>
        Update_ArenaOneChallengePlayers,
        /// <summary>
        /// 绝顶之战战报
        /// </summary>
        Update_ArenaOneBattlefieldReport,
        /// <summary>
        /// 绝顶之战排名
        /// </summary>
        Update_ArenaOneCarerrRank,

        /// <summary>
        /// 天空战数据返回
        /// </summary>
        SkyBattleData,
        /// <summary>
        /// 内购预览
        /// </summary>
        PreviewInData,
        /// <summary>
        /// 内购预览单独道具
        /// </summary>
        PreviewInSingleData,
        /// <summary>
        /// 摆摊信息
        /// </summary>
        StallData,
        /// <summary>
        /// 获得摆摊物品
        /// </summary>
        GetStallItem,
        /// <summary>
        /// 获得仙贝信息
        /// </summary>
        GetStallMoneyInfo,
        /// <summary>
        /// 请求仙贝
        /// </summary>
        GetStallMoney,
        /// <summary>
        /// 获得已上架交易货物
        /// </summary>
        GetMarketRecord,
        /// <summary>
        /// 过滤货物
        /// </summary>
        FilterStall,
        /// <summary>
        /// 取消过滤
        /// </summary>
        RecoverFilter,

        /// <summary>
        /// 星魂列表更新
        /// </summary>
        StarsListInfo_Update,
        /// <summary>
        /// 星魂激活响应
        /// </summary>
        StarsActivationResponse_Update,
        /// <summary>
        /// 善恶和修行值更新
        /// </summary>
        StarsGoodEvilAndPractice_Update,
        /// <summary>
        /// 问天更新
        /// </summary>
        StarsSeekDestiny_Update,
        /// <summary>
        /// 显示星座界面
        /// </summary>
        Show_Constellation,
        /// <summary>
        /// 点击星座
        /// </summary>
        OnClickStar,
        /// <summary>
        /// 显示占星界面
        /// </summary>
        Show_LifePlate,
        /// <summary>
        /// 其他系统设置
        /// </summary>
        StarsFunctionResponse_Update,
        /// <summary>
        /// 其他系统设置
        /// </summary>
        StarsFunctionOtherRes_Update,
        /// <summary>
        /// 点击NPC弹出文字
        /// </summary>
        Show_Talk,
        /// <summary>
        /// 显示开启功能
        /// </summary>
        Show_Function_Open,
        /// <summary>
        /// 显示加载
        /// </summary>
        Show_Loading,
        /// <summary>
        /// 预览总界面
        /// </summary>
        Show_Function_Preview,
        /// <summary>
        /// 显示PK脱离战斗界面
        /// </summary>
        Show_PK_OutRange,

        /// <summary>
        /// 采集提示列表
        /// </summary>
        ShowCollectionTips,
        /// <summary>
        /// 获得采集次级
        /// </summary>
        SecondaryExp,
        /// <summary>
        /// 采集进度变化
        /// </summary>
        CollectionFinish,
        /// <summary>
        /// 合成面板刷新
        /// </summary>
        FuseSelectUpdate,
        /// <summary>
        /// 商铺列表
        /// </summary>
        DealShopList,
        /// <summary>
        /// 采集进度条完成
        /// </summary>
        CollectProgressFinish,
        /// <summary>
        /// 生活单次收集
        /// </summary>
        LifeSkillSingle,
        /// <summary>
        /// 成就列表
        /// </summary>
        AchievementList,
        /// <summary>
        /// 称号列表
        /// </summary>
        TitleList,
        /// <summary>
        /// 称号单次激活
        /// </summary>
        TitleSingleUpdate,
        /// <summary>
        /// 称号单次佩戴
        /// </summary>
        TitleSingleTake,

        /// <summary>
        /// 师父开始收徒
        /// </summary>
        Mentor,
        /// <summary>
        /// 刷新列表
        /// </summary>
        UpdateMentorList,
        /// <summary>
        /// 宗门录提交
        /// </summary>
        Mentor_MottoCommit,
        /// <summary>
        /// 宗门录选择列表
        /// </summary>
        Mentor_Select,
        /// <summary>
        /// 关闭宗门录
        /// </summary>
        Mentor_Close,

        /// <summary>
        /// 刷新计数点
        /// </summary>
        UpdatePoint,
        /// <summary>
        /// 归来清除
        /// </summary>
        ReturnClear,
        /// <summary>
        /// 充值刷新
        /// </summary>
        RechargeUpdate,
        /// <summary>
        /// 充值折扣
        /// </summary>
        RechargeDiscount,

        /// <summary>
        /// 刷新活动机器人
        /// </summary>
        BtnSystemOpenUpdate,

        /// <summary>
        /// 重连成功
        /// </summary>
        ReconnectionSuccess,
        /// <summary>
        /// 切换线路成功
        /// </summary>
        ChangeLineSuccess,
        /// <summary>
        /// 线路列表改变
        /// </summary>
        MapLineListChanged,

        /// <summary>
        /// 创建支付订单返回
        /// </summary>
        CreateOrder,
        /// <summary>
        /// 查询订单是否成功返回
        /// </summary>
        QueryOrder,
        /// <summary>
        /// 苹果IAP申请成功
        /// </summary>
        IAP_Purchasing_Success,

        /// <summary>
        /// 重连Socket成功
        /// </summary>
        ReconnectSocketSuccess,

        /// <summary>
        /// P2P交易刷新
        /// </summary>
        ResTradeP2PBundle_Update,
        /// <summary>
        /// p2p交易邀请提示
        /// </summary>
        ResTradeP2PInviteTips_Update,

        /// <summary>
        /// 充值VIP信息
        /// </summary>
        RechargeVip_Info,
        /// <summary>
        /// 首充信息
        /// </summary>
        Recharge_First,
        /// <summary>
        /// 会员列表
        /// </summary>
        VipList,

        /// <summary>
        /// 运营活动列表
        /// </summary>
        OperateActivity_List,
        /// <summary>
        /// 更新单个活动
        /// </summary>
        OperateActivity_List_UpdateOne,
        /// <summary>
        /// 运营活动抽奖
        /// </summary>
        OperateActivity_LuckDraw,
        /// <summary>
        /// CDKEY抽奖
        /// </summary>
        OperateActivity_LuckDraw_Click,
        /// <summary>
        /// CDKEY兑换
        /// </summary>
        OperateActivity_CDKEY_Use,
        /// <summary>
        /// 进阶冲榜榜
        /// </summary>
        OperateActivity_Rush_Rank,
        /// <summary>
        /// 清除进阶冲榜榜状态
        /// </summary>
        OperateActivity_Rush_Clear,
        /// <summary>
        /// 大转盘活动返回
        /// </summary>
        OperateActivity_LuckTurntableDraw,
        /// <summary>
        /// 签到日历界面
        /// </summary>
        SignInList,

        /// <summary>
        /// 修缘按键
        /// </summary>
        XiuYuan_RefineAnima,
        /// <summary>
        /// 附近修缘返回
        /// </summary>
        XiuYuan_Pick,
        /// <summary>
        /// 修缘入体界面
        /// </summary>
        XiuYuan_Injection,
        /// <summary>
        /// 修缘包裹列表
        /// </summary>
        XiuYuan_PackList,
        /// <summary>
        /// 修缘包裹添加
        /// </summary>
        XiuYuan_PackAdd,
        /// <summary>
        /// 修缘包裹分解
        /// </summary>
        XiuYuan_Resolve,
        /// <summary>
        /// 修缘孔列表
        /// </summary>
        XiuYuan_HoleList,
        /// <summary>
        /// 修缘转魂界面
        /// </summary>
        XiuYuan_MeltYuan,
        /// <summary>
        /// 查看他人转魂记录
        /// </summary>
        XiuYuan_MeltYuan_View,

        /// <summary>
        /// 获取界限数据
        /// </summary>
        Boundary_List,
        /// <summary>
        /// 突破界限
        /// </summary>
        Boundary_BreakThrough,
        /// <summary>
        /// 突破点领取
        /// </summary>
        Boundary_GetReward,
        /// <summary>
        /// 购买突破点领取条件
        /// </summary>
        Boundary_GetRewardBuy,
        /// <summary>
        /// 突破条件列表
        /// </summary>
        Boundary_CrossCondition,
        /// <summary>
        /// 是否跨域
        /// </summary>
        Boundary_IsCross,

        /// <summary>
        /// 修真列表
        /// </summary>
        XiuZhen_List,

        /// <summary>
        /// 宠物召回
        /// </summary>
        Pet_Remove,
        /// <summary>
        /// 宠物列表刷新
        /// </summary>
        Pet_List_Change,
        /// <summary>
        /// 选中宠物属性修改
        /// </summary>
        Pet_Attribute_Update,
        /// <summary>
        /// 宠物属性刷新
        /// </summary>
        Pet_Attr_Update,
        /// <summary>
        /// 宠物分配的属性点刷新
        /// </summary>
        Pet_AttrPoint_Update,
        /// <summary>
        /// 宠物等级增加
        /// </summary>
        Pet_Level_Exp_Change,
        /// <summary>
        /// 宠物名修改
        /// </summary>
        Pet_Name_Change,
        /// <summary>
        /// 剩余属性点返回
        /// </summary>
        Pet_AddPoint_Get,
        /// <summary>
        /// 战斗宠物列表修改
        /// </summary>
        Pet_BattleList,
        /// <summary>
        /// 宠物详细界面需要实时刷新
        /// </summary>
        Pet_OnChangeListen,
        /// <summary>
        /// 宠物死亡
        /// </summary>
        Pet_OnDie,
        /// <summary>
        /// 宠物探索列表
        /// </summary>
        Pet_Explore_List,
        /// <summary>
        /// 宠物技能学习
        /// </summary>
        Pet_Skill_Learn,
        /// <summary>
        /// 宠物招募操作
        /// </summary>
        Pet_Recruit,
        /// <summary>
        /// 招募结果点击
        /// </summary>
        Pet_Recruit_OnClick,
        /// <summary>
        /// 宠物器灵
        /// </summary>
        Pet_Artifact,
        /// <summary>
        /// 宠物合成
        /// </summary>
        Pet_Synthesis,
        /// <summary>
        /// 宠物状态改变
        /// </summary>
        Pet_ChangeState,
        /// <summary>
        /// 宠物升星
        /// </summary>
        Pet_StarUp,
        /// <summary>
        /// 修真页面点击宠物
        /// </summary>
        Pet_SelectPet,
        /// <summary>
        /// 为宠物刷新主角生命值
        /// </summary>
        MonsterBlood_Update,
        /// <summary>
        /// 宠物移动
        /// </summary>
        Pet_MoveFollow,
        /// <summary>
        /// 宠物广播
        /// </summary>
        Pet_MoveSync,
        /// <summary>
        /// 一键挂机中攻击被点击怪物
        /// </summary>
        AttackMonster,
        /// <summary>
        /// OnPetBorning is numbered one past AttackMonster. Like every member without an explicit
        /// value, its number shifts if anything is inserted above it.
        /// </summary>
        OnPetBorning,
        /// <summary>
        /// 刷新名字颜色
        /// </summary>
        OnNameColorChange,
        /// <summary>
        /// 播放主角受击
        /// </summary>
        PetHurt,
        /// <summary>
        /// 刷新跑马灯
        /// </summary>
        RunValueScore,

        /// <summary>
        /// 修改品质
        /// </summary>
        Update_ChangeQuality,
        /// <summary>
        /// 修改视野
        /// </summary>
        UpdateSightState,
        /// <summary>
        /// 上传图片成功
        /// </summary>
        Upload_Image_Success,
        /// <summary>
        /// 上传图片失败
        /// </summary>
        Upload_Image_Fail,
        /// <summary>
        /// 头像框列表更新
        /// </summary>
        Head_Border_List,
        /// <summary>
        /// 头像框操作
        /// </summary>
        Head_Border_Update,
        /// <summary>
        /// 头像选中操作
        /// </summary>
        Head_Check_Update,
        /// <summary>
        /// 通知界面上请求数据
        /// </summary>
        All,
        /// <summary>
        /// 刷新红点
        /// </summary>
        UpdateRed,
        /// <summary>
        /// 仙坛返回
        /// </summary>
        XianwuTokenList,
        /// <summary>
        /// 仙坛返回
        /// </summary>
        XianwuTokenOne,
        /// <summary>
        /// 仙坛任务返回
        /// </summary>
        XianwuTokenTaskList,
        /// <summary>
        /// 仙坛任务返回
        /// </summary>
        XianwuTokenTaskOne,
        /// <summary>
        /// 仙坛开启
        /// </summary>
        XianwuTokenOpen,

        /// <summary>
        /// 重置福利公开秘籍
        /// </summary>
        DoubleWelfareReset,
        /// <summary>
        /// 刷新双倍领取
        /// </summary>
        DoubleWelfareAwardRefresh,
        /// <summary>
        /// 领取双倍领取
        /// </summary>
        DoubleWelfareGetAward,
        /// <summary>
        /// 查看羽翼
        /// </summary>
        WingSight,
        /// <summary>
        /// 玩家协议
        /// </summary>
        PlyerAgreement,

        /// <summary>
        /// 选服界面
        /// </summary>
        SelectServer,

        /// <summary>
        /// 法宝返回
        /// </summary>
        FaBaoUpdate,
        /// <summary>
        /// 法宝开关
        /// </summary>
        FaBaoToggle,
        /// <summary>
        /// 升级法宝
        /// </summary>
        FaBaoUpdate_LevelUp,
        /// <summary>
        /// 法宝属性点
        /// </summary>
        FaBaoUpdate_Attribute,
        /// <summary>
        /// 法宝激活(形态)
        /// </summary>
        FaBaoTransformActive,
        /// <summary>
        /// 法宝形态切换
        /// </summary>
        FaBaoTransformChange,
        /// <summary>
        /// 法宝技能解锁
        /// </summary>
        FaBaoSkillUnLock,
        /// <summary>
        /// 法宝技能升级
        /// </summary>
        FaBaoSkillUp,
        /// <summary>
        /// 法宝添加技能
        /// </summary>
        FaBaoSkillAdd,

        /// <summary>
        /// 首充活动领取
        /// </summary>
        DailyRechargeGetAward,

        /// <summary>
        /// 限时礼包更新
        /// </summary>
        EncounterGiftsUpdate,
        /// <summary>
        /// 系统触发礼包
        /// </summary>
        TriggerEncounterGifts,

        /// <summary>
        /// 身份认证
        /// </summary>
        Update_QualificationEnquiry,

        /// <summary>
        /// 开服特权更新
        /// </summary>
        OpenServicePrivilegeUpdate,
        /// <summary>
        /// 登录界面验证码信息返回
        /// </summary>
        LoginVerificationCodeBack,
        /// <summary>
        /// 打开界面异常错误
        /// </summary>
        OpenUIExceptions,
        /// <summary>
        /// 领取返回
        /// </summary>
        AwardBack,

        /// <summary>
        /// 神悟信息更新
        /// </summary>
        ShenWu_Info_Update,
        /// <summary>
        /// 特权活动开始时间
        /// </summary>
        OpenPrivilegeTime,
        /// <summary>
        /// 隐藏
        /// </summary>
        KHLG_EFFECT_HIDE,

        /// <summary>
        /// 膜拜方式返回
        /// </summary>
        WorshipOpen,
        /// <summary>
        /// 膜拜按钮
        /// </summary>
        WorshipUpdate,
        /// <summary>
        /// 膜拜抽奖
        /// </summary>
        WorshipLuckDraw,
        /// <summary>
        /// 膜拜幸运转盘启动按钮
        /// </summary>
        WorshipTrigger,
        /// <summary>
        /// 时装文化任务信息
        /// </summary>
        FashionCultureInfo,

        /// <summary>
        /// 时装文化任务升级
        /// </summary>
        FashionCultureUpLevel,
        /// <summary>
        /// 时装升星
        /// </summary>
        FashionUpStars,
        /// <summary>
        /// 修仙大乱斗
        /// </summary>
        XiuXianBigBattle,
    }
}
