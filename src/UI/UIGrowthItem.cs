/*
 * Drives one task row of the growth list. Awake caches child widgets by path, UpdateItem fills
 * them from a GrowthItem and rewires every button, and SortWeight lets the list order rows by
 * status and id. The row keeps the item it was given and its closures capture that item, so a
 * later UpdateItem replaces both the data and all listeners. Goto actions come from a
 * comma-separated config string, which OnGotoClick parses and dispatches before closing the growth
 * panel.
 */
using System;
using AI;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIGrowthItem : MonoBehaviour
    {
        /// <summary>
        /// Sorted ascending, this puts status 1 rows first, status 0 rows next and any other status
        /// last, ordered by modelId inside each group. For example, status 1 with id 5 gives
        /// 100000005 and status 0 with id 3 gives 200000003. A row with no item weighs 0 and sorts
        /// ahead of all of them.
        /// </summary>
        public int SortWeight
        {
            get
            {
                int result = 0;
                if (targetItem != null)
                {
                    if (targetItem.status == 1)
                    {
                        result = 100000000;
                    }
                    else if (targetItem.status == 0)
                    {
                        result = 200000000;
                    }
                    else
                    {
                        result = 300000000;
                    }

                    return result + targetItem.modelId;
                }
                else
                {
                    return 0;
                }
            }
        }

        private GrowthItem targetItem;

        private Text textDesc;
        private Text textPoint;
        private Text textNumber;
        private Image imageIcon;
        private Image imageQuality;
        private GameObject stateDone;
        private GameObject stateGoto;
        private GameObject stateAward;
        private Button btnGoto;
        private Button btnGetAward;

        private Image gotoDisable;

        private void Awake()
        {
            // These paths must match the prefab's hierarchy; a missing child makes Find return
            // null and the GetComponent call throws here.
            textDesc = transform.Find("TextDesc").GetComponent<Text>();
            textPoint = transform.Find("TextPoint").GetComponent<Text>();
            imageIcon = transform.Find("ItemBlock/Icon").GetComponent<Image>();
            imageQuality = transform.Find("ItemBlock").GetComponent<Image>();
            textNumber = transform.Find("ItemBlock/TextNumber").GetComponent<Text>();
            stateDone = transform.Find("BGDone").gameObject;
            stateAward = transform.Find("ButtonAward").gameObject;
            stateGoto = transform.Find("ButtonGoto").gameObject;
            // ButtonAward and ButtonGoto serve both as the state objects toggled by status and as
            // the buttons wired below.
            btnGetAward = transform.Find("ButtonAward").GetComponent<Button>();
            btnGoto = transform.Find("ButtonGoto").GetComponent<Button>();
            gotoDisable = transform.Find("ButtonGoto/Disable").GetComponent<Image>();
        }

        public void UpdateItem(GrowthItem item)
        {
            targetItem = item;

            // 图标
            ResourceManager.instance.LoadSpriteAsset(item.awardGoodsDef.m_icon,
                delegate (Sprite sprite)
                {
                    imageIcon.sprite = sprite;
                }
            );
            // 背景
            ResourceManager.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.awardGoodsDef.m_quality),
                delegate (Sprite sprite)
                {
                    imageQuality.sprite = sprite;
                }
            );
            // 物品数值
            var param = item.growthDef.m_total_count.Split(',');
            int totalNum = 1;
            totalNum = Mathf.Max(1, int.Parse(param[1]));
            // The first color marks a reached target and the second a target not yet reached; the
            // count pair is wrapped in a rich-text color tag.
            var numColor = item.alreadyNum >= totalNum ? "00a510" : "df0000";
            textDesc.text = string.Format("{0}(<color=#{1}>{2}/{3}</color>)",  
                item.growthDef.m_des,
                numColor,
                item.alreadyNum,
                totalNum);
            // 积分描述
            textPoint.text = string.Format("{0}", item.growthDef.m_point_award.ToString()) + Helper.GetLanguage(50010194);
            // 状态
            stateDone.SetActive(false);
            // All three state objects are cleared first, so a status other than 0, 1 or 2 shows
            // none of them.
            stateGoto.SetActive(false);
            stateAward.SetActive(false);
            textNumber.text = item.awardNum > 1 ? Helper.FormatCopper(item.awardNum) : string.Empty;
            if (item.status == 0)
            {
                stateDone.SetActive(false);
                stateGoto.SetActive(true);
                stateAward.SetActive(false);
            }
            else if (item.status == 1)
            {
                stateDone.SetActive(false);
                stateGoto.SetActive(false);
                stateAward.SetActive(true);
            }
            else if (item.status == 2)
            {
                stateDone.SetActive(true);
                stateGoto.SetActive(false);
                stateAward.SetActive(false);
            }
            btnGetAward.onClick.RemoveAllListeners();
            // The id is copied into a local so the listener uses this call's value.
            int id = item.modelId;
            btnGetAward.onClick.AddListener(() =>
            {
                GrowthInfoManager.instance.RequestGetAward(id);
            });
            // Goto visibility is set only while the goto state is active; the button is hidden
            // when no goto function is configured.
            if (stateGoto.activeSelf)
            {
                btnGoto.gameObject.SetActive(!string.IsNullOrWhiteSpace(item.growthDef.m_goto_function));
            }
            btnGoto.onClick.RemoveAllListeners();
            // If the required function is not yet open at the main character's level, the disabled
            // overlay shows. A click then shows a tip naming that function instead of running the
            // goto.
            if (item.growthDef.m_need_function != 0
                && !SingleInstance<OpenFunctionDefManager>.instance.CheckFunctionOpen((GameDefine.FunctionOpen)item.growthDef.m_need_function, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                gotoDisable.gameObject.SetActive(true);
                btnGoto.onClick.AddListener(() =>
                {
                    var def = SingleInstance<OpenFunctionDefManager>.instance.GetDataByID(item.growthDef.m_need_function);
                    if (def != null)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(6010131), def.m_name));

                    }
                    else
                    {
                        Debug.Log(string.Format("检查need_function配置，id = {0}", item.modelId));
                    }
                });
            }
            else
            {
                gotoDisable.gameObject.SetActive(false);
                // The goto string is captured here and parsed only on click, so a bad config shows
                // up then and not while the row is filled.
                string function = item.growthDef.m_goto_function;
                btnGoto.onClick.AddListener(() =>
                {
                    OnGotoClick(function);
                });
            }

            
            // Clicking the quality frame opens the reward item's tips; removing the listener first
            // keeps refreshed rows from stacking handlers.
            UIBase.RemoveEventTriggerListener(imageQuality.gameObject);
            UIBase.AddEventTrigger(imageQuality.gameObject, EventTriggerType.PointerClick, (data) =>
            {
                UIManager.Instance.ShowUI("ui_item_simple_tips_panel", item.awardGoodsDef);
            });

        }

        /// <summary>
        /// The first field selects the action. Type 1 opens the panel named by the second field and
        /// passes any further fields as strings, so "1,ui_bag,3" opens ui_bag with ["3"]. Type 2
        /// walks to the NPC with that config id, type 3 opens the map-instance task panel with the
        /// looked-up definition, and type 4 requests a transfer to that map. Unknown types do
        /// nothing but still close the panel.
        /// </summary>
        private void OnGotoClick(string function)
        {
            try
            {
                string[] param = function.Split(',');

                int type = int.Parse(param[0]);
                switch (type)
                {
                    case 1:
                        string panelName = param[1];
                        // Mathf.Max keeps the array length at zero when only the type and panel
                        // name are given.
                        object[] panelParam = new object[Mathf.Max(0, param.Length - 2)];
                        if (param.Length > 2)
                        {
                            for (int i = 2; i < param.Length; i++)
                            {
                                panelParam[i - 2] = param[i];
                            }
                        }

                        UIManager.Instance.ShowUI(panelName, panelParam);
                        break;
                    case 2:
                        int npcId = int.Parse(param[1]);
                        MainCharacterAIHelper.instance.FindNpc(npcId, 3, delegate ()
                        {
                            // The NPC is looked up only after the walk finishes, and its tip opens
                            // only if it is found at that point.
                            GameGlobalData.instance.SelectCharacter = CharacterManager.instance.GetNPCByConfigID(npcId);
                            if (GameGlobalData.instance.SelectCharacter != null)
                            {
                                UIManager.Instance.ShowUI("ui_npc_tip_panel", GameGlobalData.instance.SelectCharacter);
                            }
                        });
                        break;
                    case 3:
                        int mapinstanceId = int.Parse(param[1]);
                        var tempMapDef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(mapinstanceId);
                        UIManager.Instance.ShowUI("ui_mapInstance_task_panel", tempMapDef);
                        break;
                    case 4:
                        int mapId = int.Parse(param[1]);
                        SceneManager.instance.RequestTransfertoMap(mapId);
                        break;
                    default:
                        break;
                }
                // Hiding runs for any type, known or not, but is skipped if parsing throws.
                UIManager.Instance.HideUI("ui_growth_panel");
            }
            catch (Exception)
            {
                // Any parse, index or null failure lands here; it is logged with the raw string
                // and the growth panel stays open.
                Debug.Log(string.Format("检查Goto_Fuction配置, content = {0}", function));
            }
        }
    }
}
