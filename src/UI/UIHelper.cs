/*
 * Static helpers that route game requests to UI panels and pick display resources. HelpShowUIPanel
 * maps an OpenUIEnum value to a ShowUI call with panel-specific arguments, and gates some panels
 * on guild membership or function unlock. GoFunction parses a configured "type,target" string into
 * opening a panel, heading to an NPC or transferring to a map. The remaining methods map chat
 * channels to colour strings and career and sex to head-icon sprite names, and UpdateHeadAndBorder
 * fills avatar images from a named sprite or a downloaded URL.
 */
using AI;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;
namespace UI
{
    public static class UIHelper
    {
        /// <summary>
        /// 根据枚举打开对应的功能面板: (参数,可变长) 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="args"></param>
        public static void HelpShowUIPanel(OpenUIEnum e, params System.Object[] args)
        {
            // Enum values without a case here, and Remake_Panel, open nothing. args are read only
            // by the map instance, shop and market cases.
            switch (e)
            {
                case OpenUIEnum.Activity_UIPanel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_activity_panel");
                    break;
                case OpenUIEnum.WorldChat_UIPanel:
                    ChatController.ShowBigChat(ProtoMessage.Protos_ChatType.WORLD);
                    break;
                case OpenUIEnum.Guild_Join_UIPanel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", "1");
                    break;
                case OpenUIEnum.Guild_Technology_UIPanel:
                    // The guild technology and practice tabs open only for a player in a guild.
                    // Otherwise a floating tip with localized text 1350006 is raised through the
                    // MoveTips event.
                    if (BaseManager<Game.GuildInfoManager>.instance.HasJoinedGuild())
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", "2","science");
                    }
                    else {

                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(1350006));
                    }
                    break;
                case OpenUIEnum.Guild_Practice_UIPanel:
                    if (BaseManager<Game.GuildInfoManager>.instance.HasJoinedGuild())
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", "2","practice");
                    }
                    else {

                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(1350006));
                    }
                    break;
                case OpenUIEnum.PET_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_pet_panel");
                    break;
                case OpenUIEnum.PET_Wash_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_pet_panel", "1");
                    break;
                case OpenUIEnum.Friend_UIPanel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_friend_panel", "2");
                    break;
                case OpenUIEnum.Strong_UIPanel:
                    // Each equipment tab opens only when its function is unlocked at the main
                    // character's current level. When it is not unlocked, this method does nothing
                    // more.
                    if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA ,Game.MainCharacterBase.instance.mInfo.Level, true))
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify);
                    }
                    break;
                case OpenUIEnum.GEM_UIPanel:
                    if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.BaoShi ,Game.MainCharacterBase.instance.mInfo.Level, true))
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Stone);
                    }
                    break;
                case OpenUIEnum.Wash_UIPanel:
                    if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.XILIAN ,Game.MainCharacterBase.instance.mInfo.Level, true))
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.PosClear);
                    }
                    break;
                case OpenUIEnum.Recast_Panel:
                    if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.CHONGZHU ,Game.MainCharacterBase.instance.mInfo.Level, true))
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Recast);
                    }
                    break;
                case OpenUIEnum.Remake_Panel:
                    break;
                case OpenUIEnum.MapInstance_Detail_Panel:
                    // Needs at least one argument. args[0] is the instance id, and args[2] is the
                    // tab index only when exactly three arguments are passed; args[1] is not read.
                    // Both go through int.Parse, so a non-numeric value throws.
                    if (null == args || args.Length <= 0)
                    {
                        break;
                    }
                    int tabenum = 0;
                    if (args.Length == 3)
                    {
                        tabenum = int.Parse(args[2].ToString());
                    }
                    int instanceId = int.Parse(args[0].ToString());
                    // An unknown instance id logs an error and opens no panel.
                    MapinstanceDef def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(instanceId);
                    if (null != def)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_task_panel", def, tabenum);
                    }
                    else
                    {
                        DebugHelper.LogError("副本id" + instanceId + "不存在", DebugTypeEnum.Base);
                    }
                    break;
                case OpenUIEnum.Shop_Panel:
                    // Needs at least two arguments. Both are forwarded with ToString after a fixed
                    // first parameter of 3, so any object type is accepted.
                    if (null == args || args.Length <= 1)
                    {
                        break;
                    }
                    UIFrameWork.UIManager.Instance.ShowUI("ui_shop_panel", 3, args[0].ToString(), args[1].ToString());
                    break;
                case OpenUIEnum.Secondary_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_secondary_panel");
                    break;
                case OpenUIEnum.Mail_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_friend_panel", 3);
                    break;
                case OpenUIEnum.Rank_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_ranking_panel");
                    break;
                case OpenUIEnum.Mount_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_fashionculture_panel");
                    break;
                case OpenUIEnum.Wing_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_fashionculture_panel", 2);
                    break;
                case OpenUIEnum.Fashion_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_fashionculture_phantom_panel", 3);
                    break;
                case OpenUIEnum.Team_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_team_panel");
                    break;
                case OpenUIEnum.Market_Panel:
                    // args[0] is read with no length check, so callers must pass at least one
                    // argument.
                    UIFrameWork.UIManager.Instance.ShowUI("ui_market_panel",args[0].ToString());
                    break;
                case OpenUIEnum.Mini_BattleField_Panel:
                    UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_mini_panel");
                    break;
            }
        }

        /// <summary>
        /// 通用界面打开（参数1：打开界面按钮类型 0->打开panel 1->打开NPC 2->打开地图）（参数2：界面名称根据按钮类型区分）
        /// </summary>
        /// <param name="functionUI"></param>
        public static void GoFunction(string functionUI)
        {
            // Expects "type,target". For example, "0,ui_shop_panel:2" opens ui_shop_panel with
            // "2", "1,1001" goes to NPC config 1001, and "2,5" travels to map 5. Any other type
            // does nothing, and types 0 to 2 need the second part to exist.
            string[] functionUIStrs = functionUI.Split(',');
            if (functionUIStrs[0] == "0")
            {
                string name = functionUIStrs[1];
                // A colon separates the panel id from one optional string parameter; anything
                // after a second colon is ignored.
                string[] strArray = name.Split(':');
                string panelId = strArray[0];
                if (strArray.Length > 1)
                {
                    UIFrameWork.UIManager.Instance.ShowUI(panelId, strArray[1]);
                }
                else
                {
                    UIFrameWork.UIManager.Instance.ShowUI(panelId);
                }
            }
            else if (functionUIStrs[0] == "1")
            {
                // A non-numeric id leaves npcID at 0. The AI is reset before FindNpc is started.
                int npcID; int.TryParse(functionUIStrs[1], out npcID);
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
                BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                {
                    // The callback stores the NPC found by config id as the selected character,
                    // even when that is null, and opens the tip panel only when one was found.
                    SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                    if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                        UIFrameWork.UIManager.Instance.ShowUI("ui_npc_tip_panel", SingleInstance<GameGlobalData>.instance.SelectCharacter);
                }, null, false);

            }
            else if (functionUIStrs[0] == "2")
            {
                int mapID;
                int.TryParse(functionUIStrs[1], out mapID);
                // A transfer is requested only when the target differs from the current scene's
                // map. Otherwise a tip with localized text 50010404 is shown and the AI is left as
                // it is.
                if (SingleInstance<Game.SceneManager>.instance.CurScene.MapID != mapID)
                {
                    BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
                    SingleInstance<Game.SceneManager>.instance.RequestTransfertoMap(mapID);
                }
                else
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010404));
                }
            }
        }

        /// <summary>
        /// 取得聊天的文本颜色
        /// </summary>
        public static string GetMiniChatColorByChannel(ProtoMessage.Protos_ChatType type)
        {
            // Colours are "#RRGGBBAA" strings. Channels without a case keep opaque white, and both
            // recruit channels share the same blue.
            string color = "#FFFFFFFF";
            switch (type)
            {
                case ProtoMessage.Protos_ChatType.WORLD:
                    color = "#FEF2AFFF";
                    break;
                case ProtoMessage.Protos_ChatType.SECRET:
                    color = "#31D2C1FF";
                    break;
                case ProtoMessage.Protos_ChatType.TEAM:
                    color = "#0EDE1DFF";
                    break;
                case ProtoMessage.Protos_ChatType.CURRENT:
                    color = "#B6D0D8FF";
                    break;
                case ProtoMessage.Protos_ChatType.CAMP:
                    color = "#9074F8FF";
                    break;
                case ProtoMessage.Protos_ChatType.SYSTEM:
                    color = "#E86F05FF";
                    break;
                case ProtoMessage.Protos_ChatType.LABA:
                    color = "#EFCB53FF";
                    break;
                case ProtoMessage.Protos_ChatType.PERSONAGE:
                    color = "#E2A365FF";
                    break;
                case ProtoMessage.Protos_ChatType.TEAMRECRUIT:
                    color = "#678BFFFF";
                    break;
                case ProtoMessage.Protos_ChatType.SECRETRECRUIT:
                    color = "#678BFFFF";
                    break;
            }
            return color;
        }

        /// <summary>
        /// Returns sprite names for the rectangular head icon. Warrior returns the same name for
        /// both sexes, Controler ignores sex, and an unlisted career yields an empty string.
        /// </summary>
        public static string GetRectHeadIconName(ProtoMessage.Career_Type career, ProtoMessage.Sex_Type sex)
        {
            switch (career)
            {
                case ProtoMessage.Career_Type.Warrior:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "qiangnan";
                    }
                    else
                    {
                        return "qiangnan";
                    }

                case ProtoMessage.Career_Type.Controler:
                    return "fashi_nv";

                case ProtoMessage.Career_Type.Assist:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "qinshi_nan";
                    }
                    else
                    {
                        return "qinshi_nv";
                    }

                case ProtoMessage.Career_Type.Assassin:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "yinhun_nan";
                    }
                    else
                    {
                        return "yinhun_nv";
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Circular-frame counterpart of GetRectHeadIconName, with the same career and sex
        /// branching and the same empty result for unlisted careers.
        /// </summary>
        public static string GetCircularHeadIconName(ProtoMessage.Career_Type career, ProtoMessage.Sex_Type sex)
        {
            switch (career)
            {
                case ProtoMessage.Career_Type.Warrior:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "tx_yuan_qiangnan";
                    }
                    else
                    {
                        return "tx_yuan_qiangnan";
                    }

                case ProtoMessage.Career_Type.Controler:
                    return "tx_yuan_fashi";

                case ProtoMessage.Career_Type.Assist:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "tx_yuan_qinshinan";
                    }
                    else
                    {
                        return "tx_yuan_qinshinv";
                    }

                case ProtoMessage.Career_Type.Assassin:
                    if (sex == ProtoMessage.Sex_Type.Man)
                    {
                        return "tx_yuan_ciken";
                    }
                    else
                    {
                        return "tx_yuan_cikenv";
                    }
                default:
                    return string.Empty;
            }
        }

        public static void UpdateHeadAndBorder(Image imageBorder, Image imageHead, string borderName, string headUrl, ProtoMessage.Career_Type career, ProtoMessage.Sex_Type sex)
        {
            // An empty border name hides the border and loads nothing. Otherwise the border is
            // shown at once and its sprite is assigned when the asynchronous load calls back.
            if (string.IsNullOrEmpty(borderName))
            {
                imageBorder.gameObject.SetActive(false);
            }
            else
            {
                imageBorder.gameObject.SetActive(true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(borderName, (sprite) => { imageBorder.sprite = sprite; }, true);
            }
            // An empty head URL falls back to the sprite from GameDefine.GetCareerHeadName, not to
            // the head-icon helpers above. A non-empty URL is handed to AsyncImageDownload to fill
            // imageHead.
            if (string.IsNullOrEmpty(headUrl))
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(career, sex), (sprite) => { imageHead.sprite = sprite; }, true);
            }
            else
            {
                AsyncImageDownload.Instance.SetAsyncImage(headUrl, imageHead, false);
            }
        }
    }
}
