/*
 * Runs a three-tab VIP panel. Turning tab 1 on requests the VIP list from VipManager, and turning
 * tab 2 on requests recharge-VIP data; both replies come back through GameEventManager events
 * registered in OnLoaded. The recharge reply sets the current level and progress bar, fills a
 * per-level dictionary of claim statuses, and rebuilds one toggle per level. Turning a level
 * toggle on sets scrollLevel and redraws the right side: description rows, career-filtered
 * rewards, price, claim button and title attributes. OnLoaded must run before PreShow, because
 * PreShow uses the toggle group that OnLoaded finds.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Game;
using UnityEngine.UI;
using ProtoMessage;
using LitJson;
using Util.Resources;
using DG.Tweening;
using Util;
using System.Collections.Generic;
using System.Text;
using Util.SingleInstance;
using UI;
using Object = UnityEngine.Object;

namespace UI
{
    public class UIVipPanel : UIFrameWork.UIBase
    {
        /// <summary>
        /// Index of the active tab. Both the tab listeners and PreShow write it. If PreShow gets no
        /// parsable argument, the panel reopens on the last tab used.
        /// </summary>
        private int openPageType = 0;
        private Transform _toggleGroup;

        GameObject close;
        //vip礼包
        [Header("VIP礼包")]
        public Image imageProgress;
        public Text textProgress;
        public Image imageProgressLine;
        public GameObject buttonCharge;
        public Text textCurrentVip;//当前会员等级
        public Image imageNextVip;//显示下一个vip图标
        public Text textCurrentNextVip;//显示下一个vip的数字
        public Text textNextVip;//升级还需 显示
        public VerticalLayoutGroup verticalLayoutVips;
        public GameObject vipItem;
        public Text textSelectVipTitle;
        public GameObject titleBG;
        public Text textSelectTitle;//头衔名称
        public Text textSelectAttr;//头衔属性
        public Text textSelectVipLevel;
        public Text textSelectVipTitle2;//会员特权 
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItem;
        public VerticalLayoutGroup verticalLayoutGroup;
        public GameObject verticalItem;
        public GameObject packetPriceBefore;//原始价格
        public GameObject packetPrice;//现价
        public Button buttonGet;


        //会员卡 vip卡
        [Header("会员卡")]
        public Button buttonBuy;
        public Image[] imageTequans;
        public Image[] imageKas;

        public GridLayoutGroup gridLayoutGroup2;
        public GameObject gridItem2;
        public VerticalLayoutGroup verticalLayoutGroup2;
        public GameObject verticalItem2;
        public Text textStateLabel;
        public Text textState;
        public Text textBuyMoney;

        /// <summary>
        /// Keyed by m_vipType and rebuilt by UpdateVipListRespone from every VipDef, with server
        /// status and day merged in.
        /// </summary>
        private Dictionary<int, VIPInfo> dictVipInfos = null;
        private VIPInfo currentVipInfo;
        /// <summary>
        /// Keyed by VIP level and rebuilt on each recharge reply. UpdateVipRight indexes it by
        /// scrollLevel, so the selected level must have an entry here.
        /// </summary>
        private Dictionary<int, RechargeInfo> dicRechargeInfos = null;
        /// <summary>
        /// currentLevel is the player's VIP level, first read from MainCharacter and then taken
        /// from the recharge reply. scrollLevel is the level shown on the right side.
        /// </summary>
        int currentLevel = 0;
        int scrollLevel = 0;

        /// <summary>
        /// Pairs a card definition with its server status and day count; both stay 0 when the
        /// server list has no entry for that type.
        /// </summary>
        private struct VIPInfo
        {
            public VipDef VipDef { get; set; }
            public int Status { get; set; }
            public int Day { get; set; }
        }
        private struct RechargeInfo
        {
            /// <summary>
            /// Pairs a recharge-level definition with its claim status from the server, which is 0
            /// when the server sends no entry for that level.
            /// </summary>
            public Vip_rechargeDef VipRechargeDef { get; set; }
            public int Status { get; set; }
        }
        public override void OnLoaded()
        {
            base.OnLoaded();
            close = UITools.RecursionSearch(transform, "Button_close").gameObject;
            UIEventListener.Get(close).OnClick = (g) => 
            {
                HideSelf();
            };
            _toggleGroup = UITools.RecursionSearch(transform, "ToggleGroup");
            for (int i = 0; i < _toggleGroup.childCount; i++)
            {
                // The for-loop variable is shared by every iteration, so it is copied here;
                // otherwise each closure would see the final value of i.
                int tempI = i;
                Toggle t = _toggleGroup.GetChild(i).GetComponent<Toggle>();
                t.onValueChanged.AddListener((value) =>
                {
                    // Only the toggle that turns on acts, so the toggle that turns off in the same
                    // switch sends no request.
                    if (value)
                    {
                        openPageType = tempI;
                        switch (openPageType)
                        {
                            // Tab 0 sends no request.
                            case 0:

                                break;
                            case 1:
                                Util.BaseManager<VipManager>.Instance.ReqVipList();
                                break;
                            case 2:
                                Util.BaseManager<VipManager>.Instance.ReqRechargeVip();
                                break;
                        }
                    }
                });
            }

            // Selects tab 0. Setting isOn to a value it already has raises no event, so
            // Invoke(true) forces the listener to run either way.
            UIEventListener.Get(buttonCharge).OnClick = (g) => 
            {
                Toggle tog = _toggleGroup.transform.GetChild(0).GetComponent<Toggle>();
                tog.GetComponent<Toggle>().isOn = true;
                tog.GetComponent<Toggle>().onValueChanged.Invoke(true);
            };

            dicRechargeInfos = new Dictionary<int, RechargeInfo>();
            dictVipInfos = new Dictionary<int, VIPInfo>();
            // Both handlers are registered once per load, and replies update the panel whenever
            // they arrive.
            GameEventManager.Instance.AddEvent<RechargeVipResponse>(GameEventEnum.RechargeVip_Info, UpdateRechargeRespone);//领取回复
            GameEventManager.Instance.AddEvent<VipResponse>(GameEventEnum.VipList, UpdateVipListRespone);//会员卡
            buttonGet.onClick.AddListener(() =>//vip礼包领取
            {
                // A level above the player's own cannot be claimed. For example, with currentLevel
                // 3 and scrollLevel 5, a tip appears and its callback jumps to tab 0; otherwise a
                // claim for scrollLevel is requested.
                if (scrollLevel > currentLevel)
                {
                    UITipsPanel.DoSimple(Helper.GetLanguage(50010124), true, (x) =>
                    {
                        Toggle tog = _toggleGroup.transform.GetChild(0).GetComponent<Toggle>();
                        tog.GetComponent<Toggle>().isOn = true;
                        tog.GetComponent<Toggle>().onValueChanged.Invoke(true);
                    });

                }
                else
                {
                    Util.BaseManager<VipManager>.Instance.ReqGetRechargeVip(scrollLevel);
                }
            });
           
        }
        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The currency panel is shown with this panel and hidden again in OnHide.
            UIFrameWork.UIManager.Instance.ShowUI("ui_currency_panel");
            //打开会员
            int type = 0;
            // The first argument is parsed through ToString, so an int or the string "2" both open
            // tab 2. A non-numeric argument keeps the previous openPageType, which must be below
            // the number of toggles for GetChild.
            if (_args.Length > 0 && int.TryParse(_args[0].ToString(), out type))
            {
                openPageType = type;
            }
            
            // Invoke(true) makes the tab's request go out even when the toggle was already on.
            Toggle tog = _toggleGroup.GetChild(openPageType).GetComponent<Toggle>();
            tog.GetComponent<Toggle>().isOn = true;
            tog.GetComponent<Toggle>().onValueChanged.Invoke(true);

            currentLevel = MainCharacter.instance.mInfo.VipLevel;
            textCurrentVip.text = currentLevel.ToString();
        }

        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIFrameWork.UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIFrameWork.UIManager.Instance.HideUI("ui_currency_panel", false);
        }

        /// <summary>
        /// Every VipDef gets an entry, with status and day copied from the matching server record.
        /// Dictionary.Add throws if two definitions share an m_vipType.
        /// </summary>
        private void UpdateVipListRespone(VipResponse response)
        {
            dictVipInfos.Clear();
            foreach (var item in VipDefManager.Instance.data)
            {
                VIPInfo info = new VIPInfo();
                info.VipDef = item.Value;
                //设置当前状态
                Vip vipInfo = GetVipStatus(response.vipList, item.Value.m_vipType);
                if (vipInfo != null)
                {
                    info.Status = vipInfo.status;
                    info.Day = vipInfo.day;
                }
                else
                {
                    info.Status = 0;
                    info.Day = 0;
                }
                dictVipInfos.Add(item.Value.m_vipType, info);
            }
        }

        private void ShowCardInfo()
        {
        }

        private void UpdateVipType(int vipType)
        {
        }

        /// <summary>
        /// Linear search that returns the first entry with the given type, or null when none match.
        /// </summary>
        private Vip GetVipStatus(List<Vip> vipList, int vipType)
        {
            foreach (var item in vipList)
            {
                if (item.vipType == vipType)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears and refills dicRechargeInfos, picks the initially selected level, then rebuilds
        /// the level buttons, which in turn draw the right side.
        /// </summary>
        void UpdateRechargeRespone(RechargeVipResponse response)
        {
            currentLevel = response.vipLevel;
            textCurrentVip.text = currentLevel.ToString();
            Vip_rechargeDef def = VipManager.instance.GetVipDef(currentLevel);
            // An m_vipNextLevel of 0 marks the top level, which shows a full bar and no next-level
            // figures. Otherwise, with m_vipLimit 1000 and rechargeTotal 250, the bar fills to
            // 0.25, the text reads "250/1000" and the remaining amount is 750. The 1f factor
            // prevents integer division, which would give 0.
            if (def.m_vipNextLevel != 0)
            {
                imageNextVip.gameObject.SetActive(true);
                textNextVip.text = string.Format(Helper.GetLanguage(50010129), def.m_vipLimit - response.rechargeTotal);//升级还需 xx
                textCurrentNextVip.text = def.m_vipNextLevel.ToString();
                imageProgress.fillAmount = response.rechargeTotal * 1f / def.m_vipLimit;
                textProgress.text = response.rechargeTotal + "/" + def.m_vipLimit;
            }
            else
            {
                imageNextVip.gameObject.SetActive(false);
                textNextVip.text = string.Empty;
                textCurrentNextVip.text = string.Empty;
                imageProgress.fillAmount = 1;
                textProgress.text= Helper.GetLanguage(50010125);
            }
           

            dicRechargeInfos.Clear();
            //写入任务信息 判断状态
            foreach (var item in Vip_rechargeDefManager.Instance.data)
            {
                // The row whose m_id is 1 gets no dictionary entry. Add throws if two other rows
                // share a level.
                if (item.Value.m_id == 1) continue;

                RechargeInfo c = new RechargeInfo();
                c.VipRechargeDef = item.Value;
                // A level that is missing from the server list gets status 0.
                c.Status = GetStatus(response.rechargeVipList, item.Value.m_vipLevel);
                dicRechargeInfos.Add(item.Value.m_vipLevel, c);
            }
            // A ReceiveVipLevel of -1 selects the player's own level; any other value selects that
            // level. Level 0 is raised to 1 because InitVipButtons creates no button below level
            // 1, so a new player with vipLevel 0 sees VIP1.
            if (response.ReceiveVipLevel == -1)
            {
                scrollLevel = response.vipLevel;
            }
            else
            {
                scrollLevel = response.ReceiveVipLevel;
            }
            if (scrollLevel == 0) scrollLevel = 1;
            InitVipButtons();
        }
        /// <summary>
        /// Destroys the old level toggles, then creates one toggle per definition with a level of 1
        /// or more, in dictionary order. Turning on the toggle that matches scrollLevel runs its
        /// listener, which calls UpdateVipRight.
        /// </summary>
        private void InitVipButtons()
        {
            Toggle[] toggles = verticalLayoutVips.GetComponentsInChildren<Toggle>();
            foreach (Toggle tog in toggles)
            {
                Destroy(tog.gameObject);
            }
            foreach (Vip_rechargeDef vipRechargeDef in Vip_rechargeDefManager.Instance.data.Values)
            {
                if (vipRechargeDef.m_vipLevel < 1) continue;

                GameObject item = GameObject.Instantiate(vipItem);
                verticalLayoutVips.transform.AddChild(item.transform);
                item.gameObject.SetActive(true);
                item.transform.Find("Text").GetComponent<Text>().text = "VIP" + vipRechargeDef.m_vipLevel;
                item.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        // Each foreach iteration has its own vipRechargeDef, so each toggle
                        // selects its own level.
                        scrollLevel = vipRechargeDef.m_vipLevel;
                        UpdateVipRight();
                    }
                });
                if (scrollLevel == vipRechargeDef.m_vipLevel)
                {
                    item.GetComponent<Toggle>().isOn = true;
                }
            }
        }

        /// <summary>
        /// Redraws the detail side for scrollLevel from dicRechargeInfos and the box, goods and
        /// title tables. It throws KeyNotFoundException if scrollLevel has no entry.
        /// </summary>
        private void UpdateVipRight()
        {
            textSelectVipTitle.text = string.Format("VIP{0} ", scrollLevel) + Helper.GetLanguage(50010126);//激活
            textSelectVipTitle2.text = string.Format("VIP{0} ", scrollLevel) + Helper.GetLanguage(50010127);//会员特权
            textSelectVipLevel.text = scrollLevel.ToString();
            RechargeInfo vipRechargeInfo = dicRechargeInfos[scrollLevel];

            //描述
            JsonData data = JsonMapper.ToObject(vipRechargeInfo.VipRechargeDef.m_desc.Replace("\r\n", string.Empty));
            for (int i = 0; i < verticalLayoutGroup.transform.childCount; i++)
            {
                // Destroy takes effect at the end of the frame, so childCount stays the same while
                // this loop removes the old rows by index.
                GameObject.Destroy(verticalLayoutGroup.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < data.Count; i++)
            {
                GameObject item = GameObject.Instantiate(verticalItem);
                item.transform.SetParent(verticalLayoutGroup.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                var textIndex = item.transform.Find("TextIndex").GetComponent<Text>();
                var textContent = item.transform.Find("TextContent").GetComponent<Text>();
                textContent.text = data[i].ToString();

                // The text and its row are both set to the text's preferred height, so the layout
                // group spaces rows by their text length.
                Vector2 textSize = textContent.rectTransform.sizeDelta;
                textSize.y = textContent.preferredHeight;
                textContent.rectTransform.sizeDelta = textSize;

                //要动态修改他的长度 因为 Vertica..不能让包含的ContentSizeFitter 变化  
                RectTransform rt = item.GetComponent<RectTransform>();
                Vector2 rowSize = rt.sizeDelta;
                rowSize.y = textContent.preferredHeight;
                rt.sizeDelta = rowSize;
            }
            //奖励信息
            string[] boxInfos = BoxDefManager.Instance.GetDataByID(vipRechargeInfo.VipRechargeDef.m_vipBoxid).m_reward.Split(';');
            // Only children that carry a Toggle are removed before the reward items are added.
            Toggle[] toggles = gridLayoutGroup.GetComponentsInChildren<Toggle>();
            foreach (Toggle tog in toggles)
            {
                Destroy(tog.gameObject);
            }
            for (int j = 0; j < boxInfos.Length; j++)
            {
                string[] vars = boxInfos[j].Split(',');
                int jobType = 0;
                int.TryParse(vars[0], out jobType);
                if (jobType != 0 && jobType != (int)MainCharacter.instance.mInfo.m_career)
                {
                    continue;
                }
                int id = 0;
                int.TryParse(vars[1], out id);

                GameObject item = GameObject.Instantiate(gridItem);
                item.name = id.ToString();
                item.transform.SetParent(gridLayoutGroup.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.GetComponent<GoodsInfoItem>().UpdateUI(id, vars[2]);
            }

            //领取状态
            switch (vipRechargeInfo.Status)
            {
                case 0:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.GetComponentInChildren<Text>().text = Helper.GetLanguage(10020407);
                    buttonGet.interactable = true;
                    break;
                case 1:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.GetComponentInChildren<Text>().text = Helper.GetLanguage(10020407);
                    buttonGet.interactable = true;
                    break;
                case 2:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010128);
                    buttonGet.interactable = false;
                    break;
            }

            //获得价格,原始价格
            string[] priceInfos = vipRechargeInfo.VipRechargeDef.m_box_consume.Split(';');
            string[] priceInfo;
            if (priceInfos.Length == 1)
            {
                priceInfo = priceInfos[0].Split(',');

                packetPriceBefore.gameObject.SetActive(false);//原始类型关闭
            }
            else
            {
                string[] originalPriceInfo = priceInfos[0].Split(',');

                priceInfo = priceInfos[1].Split(',');
                //原始类型设置
                packetPriceBefore.gameObject.SetActive(true);
                int typeId;
                int.TryParse(originalPriceInfo[0], out typeId);
                Image imageBefore = packetPriceBefore.transform.Find("ImageIcon").GetComponent<Image>();
                Text textNumberBefore = packetPriceBefore.transform.Find("TextNum").GetComponent<Text>();

                // The sprite loads asynchronously, and the callback assigns it whenever it
                // arrives.
                ResourceManager.Instance.LoadSpriteAsset(GoodsDefManager.Instance.GetDataByID(typeId).m_icon, (_sprite) =>
                {
                    imageBefore.sprite = _sprite;
                });
                textNumberBefore.text = originalPriceInfo[1];

            }
            Image imagePrice = packetPrice.transform.Find("ImageIcon").GetComponent<Image>();
            Text textNumber = packetPrice.transform.Find("TextNum").GetComponent<Text>();
            //获得价格 不是vip的有可能需要金币购买
            int type = 0;
            int.TryParse(priceInfo[0], out type);

            ResourceManager.Instance.LoadSpriteAsset(GoodsDefManager.Instance.GetDataByID(type).m_icon, (_sprite) =>
            {
                imagePrice.sprite = _sprite;
            });
            textNumber.text = priceInfo[1];

            //头衔名称和属性
            AchievetitleDef title = AchievetitleDefManager.Instance.GetDataByID(vipRechargeInfo.VipRechargeDef.m_title);
            StringBuilder stringKey = new StringBuilder();
            if (title == null)
            {
                textSelectTitle.text = Helper.GetLanguage(50010130);
                titleBG.gameObject.SetActive(false);
            }
            else
            {
                titleBG.gameObject.SetActive(true);

                Outline textSelectTitleOutline = textSelectTitle.GetComponent<Outline>();
                //根据等级不同显示名片不同颜色
                int tempColorType = 0;
                // Levels 1–4, 5–8 and 9–12 pick bands 0, 1 and 2; any other level picks band 3.
                // The band sets the outline colour and which of titleBG's first four children is
                // visible, so titleBG needs at least four children.
                if (scrollLevel >= 1 && scrollLevel < 5)
                {
                    tempColorType = 0;
                    textSelectTitleOutline.effectColor = new Color32(26, 88, 126, 255);//RGB color32(26,88,126,255)
                }else if (scrollLevel >= 5 && scrollLevel < 9)
                {
                    //紫
                    tempColorType = 1;
                    textSelectTitleOutline.effectColor = new Color32(95, 19, 103, 255);//RGB 95,19,103
                }
                else if (scrollLevel >= 9 && scrollLevel < 13)
                {   //金
                    tempColorType = 2;
                    textSelectTitleOutline.effectColor = new Color32(150, 125, 21, 255);
                }
                else
                {   //橙 red 
                    tempColorType = 3;
                    textSelectTitleOutline.effectColor = new Color32(161, 0, 30, 255);
                }
                for (int i = 0; i < 4; i++)
                {
                    titleBG.transform.GetChild(i).gameObject.SetActive(i == tempColorType);
                }
                string name = Helper.GetLanguage(title.m_name);
                textSelectTitle.text = name;
                if (!string.IsNullOrEmpty(title.m_property_des))
                {
                    // Entries use the form "type_value". The label's language id is 10010000 plus
                    // the type, so "3_50" becomes the text for 10010003 followed by "+50". Entries
                    // are joined with "、".
                    string[] attrInfos = title.m_property_des.Split(',');
                    int startLanguageId = 10010000;
                    foreach (var item in attrInfos)
                    {

                        //取编号
                        var key = item.Split('_');
                        int tmpType;
                        int.TryParse(key[0], out tmpType);
                        //属性类型对应属性所在的语言id
                        int tmp = startLanguageId + tmpType;
                        if (stringKey.Length > 0)
                        {
                            stringKey.Append("、");
                        }
                        stringKey.Append(Helper.GetLanguage(tmp));//生命、 魔法、 等等
                        stringKey.Append("+");
                        stringKey.Append(key[1]);
                    }
                }
                // Percentage values are stored in hundredths: "3_1250" becomes "+12.5%". They are
                // appended to the same builder after the flat attributes.
                if (!string.IsNullOrEmpty(title.m_attribute_percent))
                {
                    string[] attrInfos = title.m_attribute_percent.Split(',');
                    int startLanguageId = 10010000;
                    foreach (var item in attrInfos)
                    {
                        //取编号
                        var key = item.Split('_');

                        int pType;
                        int.TryParse(key[0], out pType);
                        int value;
                        int.TryParse(key[1], out value);
                        //属性类型对应属性所在的语言id
                        int tmp = startLanguageId + pType;
                        if (stringKey.Length > 0)
                        {
                            stringKey.Append("、");
                        }
                        stringKey.Append(Helper.GetLanguage(tmp));//对应特殊生命、魔法等特殊名称
                        stringKey.Append("+");
                        stringKey.Append(string.Format("{0:0.##}%", value / 100f));//相应特殊属性
                    }
                }
            }
            textSelectAttr.text = stringKey.ToString();
        }
        /// <summary>
        /// Returns the status of the first entry with the given level, or 0 when there is none.
        /// </summary>
        private int GetStatus(List<RechargeVip> rechargeVips, int level)
        {
            int status = 0;
            foreach (var item in rechargeVips)
            {
                if (item.vipLevel == level)
                {
                    status = item.status;
                    break;
                }
            }
            return status;
        }


    }



  
}
