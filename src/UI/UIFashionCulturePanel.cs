/*
 * Runs a two-type fashion cultivation screen, where type 1 and type 2 each have a level table and
 * a shared rank table. OnLoaded wires the buttons, drag and type toggles. OnShow subscribes to the
 * info and bag events and turns on a type toggle, whose handler stores the type and asks
 * FashionCultureManager for data. UpdateInfo then rebuilds exp, stars, attributes, soul beads,
 * cost items, skills and the model from the manager's message. The left and right buttons browse
 * other ranks through UpdateModel without changing currentFashionDef. The fields type, costs,
 * selectLevelUpId, currentFashionDef and showFashionDef carry state between these calls.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;
using Object = UnityEngine.Object;

namespace UI
{
    /// <summary>
    /// 时装界面-文化
    /// </summary>
    public class UIFashionCulturePanel : UIBase
    {
        #region Loaded

        /// <summary>
        /// Its child Toggles, inactive ones included, are collected in OnLoaded, and the toggle at
        /// index i selects type i + 1.
        /// </summary>
        public GameObject toggleGroup;

        /// <summary>
        /// 名称
        /// </summary>
        public Text textName;

        /// <summary>
        /// 显示
        /// </summary>
        public Toggle toggleShow;

        /// <summary>
        /// 星星组
        /// </summary>
        public HorizontalLayoutGroup groupStar;

        /// <summary>
        /// 技能组
        /// </summary>
        public HorizontalLayoutGroup groupSkill;

        /// <summary>
        /// 魂珠组
        /// </summary>
        public HorizontalLayoutGroup groupSoulBead;

        public Image imageJieLevel;

        /// <summary>
        /// 模型位置
        /// </summary>
        public Transform modelPos;

        /// <summary>
        /// 拖拽模型
        /// </summary>
        public Transform modelDragImage;

        /// <summary>
        /// 技能提示
        /// </summary>
        public GameObject skillTip;

        /// <summary>
        /// 左按钮
        /// </summary>
        public Button buttonLeft;

        /// <summary>
        /// 右按钮
        /// </summary>
        public Button buttonRight;

        /// <summary>
        /// UpdateInfo sets this to one of three language strings: one for the last rank, one when
        /// the current level def has exp 0, and one otherwise.
        /// </summary>
        public Text textCostTitle;
        /// <summary>
        /// Shown when the current level def has a nonzero exp requirement.
        /// </summary>
        public GameObject starUpPanel;
        /// <summary>
        /// Shown when exp is 0, hidden at the last rank, and forced on by UpdateUseItems whenever
        /// costs is non-empty.
        /// </summary>
        public GameObject levelUpPanel;
        /// <summary>
        /// Its local position and rotation come from the six numbers in the fashion def's m_post.
        /// </summary>
        public Transform cameraModel;
        #endregion Loaded

        #region 属性信息

        [Header("属性")]
        public Text textFight;

        /// <summary>
        /// Rebuilt on every UpdateAttribute call, with one attrItemPrefab clone per pair of
        /// attributes.
        /// </summary>
        public GridLayoutGroup attrGridLayout;

        public FabaoAttrItemPanel attrItemPrefab;
        #endregion 属性信息

        #region 升级

        /// <summary>
        /// Holds one clone of levelUseItem per level-up consume item, recreated on each
        /// UpdateUseItems call.
        /// </summary>
        public HorizontalLayoutGroup levelUseLayout;
        public GoodsChildItem levelUseItem;
        public Text textUseTitle;
        public Text levelTextLevel;
        public Text levelTextExp;
        /// <summary>
        /// Fill is exp divided by the requirement, capped at 1.
        /// </summary>
        public Image levelImageExpProgress;
        //选中的进阶药品
        private int selectLevelUpId = 0;
        #endregion 升级

        #region 升阶

        [Header("升阶")]
        public HorizontalLayoutGroup starUpUseLayout;

        /// <summary>
        /// Template cloned once per entry of the costs string.
        /// </summary>
        public GoodsInfoItem starUpUseItem;

        public Button buttonStarUp;
        #endregion 升阶

        /// <summary>
        /// Its child Buttons are gathered into buttonsUp, and all of them share one red point
        /// state.
        /// </summary>
        public GameObject buttonsLevel;
        /// <summary>
        /// Visible only while the server reports modelId 0, meaning nothing of this type is active
        /// yet.
        /// </summary>
        public Button buttonsActivate;
        /// <summary>
        /// Degrees of yaw per unit of horizontal drag. At 1, a drag of 10 to the right turns the
        /// model -10 degrees about the up axis.
        /// </summary>
        public float rotateSpeed = 1f;
        /// <summary>
        /// Shown only when the current level def has no next id.
        /// </summary>
        public GameObject textHighest;

        //当前显示的信息
        private FashionRankDef showFashionDef;
        /// <summary>
        /// Rank def of the player's actual rank. Unlike showFashionDef, it changes only in
        /// UpdateInfo, never when browsing.
        /// </summary>
        private FashionRankDef currentFashionDef;
        /// <summary>
        /// Changed only by OnChangeType. Every manager request and consume lookup in this panel
        /// passes it.
        /// </summary>
        private int type = 1;//类型 1.坐骑 2翅膀
        /// <summary>
        /// Raw star-up cost string from the current level def, as "id,count" pairs joined by ';'.
        /// UpdateInfo must set it before calling UpdateUseItems.
        /// </summary>
        private string costs = string.Empty;

        /// <summary>
        /// Runs once. It hooks up listeners, then calls UpdateInfo, which only draws if the manager
        /// already holds data for the default type.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Dragging the image rotates m_role_obj through OnDragPlayer.
            UIEventDragListener.Get(modelDragImage.gameObject)._OnDrag = OnDragPlayer;

            // The lambda reads the field when clicked, so activation always targets the currently
            // selected type.
            buttonsActivate.onClick.AddListener(() =>
            {
                Util.BaseManager<FashionCultureManager>.instance.RequestFashionActivation(type);
            });

            // Must be filled before UpdateInfo runs below, because UpdateUseItems loops over
            // buttonsUp.
            buttonsUp = buttonsLevel.GetComponentsInChildren<Button>();
            togglesType = toggleGroup.GetComponentsInChildren<Toggle>(true);
            for (int i = 0; i < togglesType.Length; i++)
            {
                // The index is copied to a local so that each closure keeps its own value. The
                // toggle at index 1 therefore always calls OnChangeType(2).
                int changeType = i + 1;
                togglesType[i].onValueChanged.AddListener((value) =>
                {
                    // Only the toggle being switched on triggers a type change. The one switching
                    // off is ignored.
                    if (value) OnChangeType(changeType);
                });
            }

            buttonLeft.onClick.AddListener(OnClickLeft);
            buttonRight.onClick.AddListener(OnClickRight);

            // The click handler flips the toggle itself and sends the resulting state as the equip
            // request.
            UIEventListener.Get(toggleShow.gameObject).OnClick = obj =>
            {
                toggleShow.isOn = !toggleShow.isOn;
                IsEquipFashion(toggleShow.isOn);
            };

            //更新信息
            UpdateInfo();
        }

        /// <summary>
        /// Acts on the fashion being browsed, not necessarily the current rank. It does nothing
        /// before the first UpdateModel has set showFashionDef.
        /// </summary>
        private void IsEquipFashion(bool isEquip)
        {
            if (showFashionDef != null)
            {
                Util.BaseManager<FashionInfoManager>.instance.RequestEquipFashion(showFashionDef.m_fashionId, isEquip);
            }
        }

        /// <summary>
        /// 转动
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void OnDragPlayer(GameObject arg1, Vector2 arg2)
        {
            // m_role_obj stays null until the async model load in UpdateModel calls back, so early
            // drags do nothing.
            if (m_role_obj != null)
            {
                m_role_obj.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
            }
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        private void UpdateInfo()
        {
            // Returns without touching the UI when no info for the type has arrived yet.
            var msg = Util.BaseManager<FashionCultureManager>.instance.GetFashionCultureInfo(type);     //当前信息
            if (msg == null) return;

            // rankModelId indexes the rank table and modelId indexes the type's level table.
            int sourceId = msg.rankModelId;
            int needId = msg.modelId;
            // A modelId of 0 means not activated. The first level def is used as a preview: 10001
            // for type 1, 20001 otherwise.
            if (needId == 0)
            {
                //如果为0
                buttonsActivate.gameObject.SetActive(true);
                buttonsLevel.SetActive(false);
                needId = msg.type == 1 ? 10001 : 20001;
            }
            else
            {
                //可以升级或者升阶
                buttonsActivate.gameObject.SetActive(false);
                buttonsLevel.SetActive(true);
            }


            // Star count is taken from the Toggles already placed under groupStar.
            Toggle[] starToggles = groupStar.GetComponentsInChildren<Toggle>();
            int stars = 0;
            int exp = 0;
            int nextSourceId = 0;
            // The branch follows msg.type from the server, not the type field. The two branches
            // differ only in the level table and the default rank id.
            if (msg.type == 1)
            {
                FashionMountDef fashionMountDef = Util.SingleInstance.SingleInstance<FashionMountDefManager>.instance.GetDataByID(needId);
                stars = fashionMountDef.m_stars;
                exp = fashionMountDef.m_exp;
                nextSourceId = fashionMountDef.m_nextId;

                starUpPanel.SetActive(exp != 0);
                levelUpPanel.SetActive(exp == 0);

                costs = fashionMountDef.m_costs;
                // A rank id of 0 falls back to rank def 10001.
                sourceId = sourceId == 0 ? 10001 : sourceId;             //Lua默认等级1
                currentFashionDef = Util.SingleInstance.SingleInstance<FashionRankDefManager>.instance.GetDataByID(sourceId);
                // Attributes come from the level def, and the rank def's m_itemNum is passed on as
                // the soul bead use cap shown in tips.
                UpdateAttribute(fashionMountDef.m_attribute, currentFashionDef.m_itemNum);
                // With exp 0, the previous level def, needId - 1, supplies the figure, and the bar
                // shows it as X/X, full. At needId 10005 it reads def 10004.
                if (exp == 0)
                {
                    var nextFashionMountDef = Util.SingleInstance.SingleInstance<FashionMountDefManager>.instance.GetDataByID(needId - 1);
                    UpdateExp(nextFashionMountDef.m_exp, nextFashionMountDef.m_exp);
                }
                else
                {
                    // Otherwise the bar shows the server's exp against this level's requirement.
                    UpdateExp(msg.exp, exp);
                }
            }
            else if (msg.type == 2)
            {
                FashionWingDef fashionWingDef = Util.SingleInstance.SingleInstance<FashionWingDefManager>.instance.GetDataByID(needId);
                stars = fashionWingDef.m_stars;
                exp = fashionWingDef.m_exp;
                nextSourceId = fashionWingDef.m_nextId;

                starUpPanel.SetActive(exp != 0);
                levelUpPanel.SetActive(exp == 0);

                costs = fashionWingDef.m_costs;

                // The type 2 rank fallback is 10011.
                sourceId = sourceId == 0 ? 10011 : sourceId;             //Lua默认等级1
                currentFashionDef = Util.SingleInstance.SingleInstance<FashionRankDefManager>.instance.GetDataByID(sourceId);
                UpdateAttribute(fashionWingDef.m_attribute, currentFashionDef.m_itemNum);
                if (exp == 0)
                {
                    var nextFashionMountDef = Util.SingleInstance.SingleInstance<FashionWingDefManager>.instance.GetDataByID(needId - 1);
                    UpdateExp(nextFashionMountDef.m_exp, nextFashionMountDef.m_exp);
                }
                else
                {
                    UpdateExp(msg.exp, exp);
                }
            }
            // Runs after costs is set, and before the last-rank check below, so that check can
            // hide levelUpPanel even after UpdateUseItems forced it on.
            UpdateUseItems();

            //星星
            for (int i = 0; i < starToggles.Length; i++)
            {
                // The first `stars` toggles are turned on. With 3 stars and 5 toggles, indices 0
                // to 2 are on.
                starToggles[i].isOn = i < stars;
            }
            //如果下一个Id为0 证明满级
            if (nextSourceId == 0)
            {
                // A next id of 0 is treated as the last level: the title changes, textHighest
                // appears and the level-up panel is hidden.
                textCostTitle.text = Helper.GetLanguage(50010253);
                textHighest.SetActive(true);
                levelUpPanel.SetActive(false);
            }
            else
            {
                if (exp == 0)
                {
                    // Title used when the level def needs no exp.
                    textCostTitle.text = Helper.GetLanguage(60001327);
                }
                else
                {
                    textCostTitle.text = Helper.GetLanguage(60001326);
                }
                textHighest.SetActive(false);
            }

            //级别
            levelTextLevel.text = string.Format(Helper.GetLanguage(60001329), currentFashionDef.m_rank, stars);

            //技能
            string[] skillIds = currentFashionDef.m_skillNum.Split(',');
            // Skill ids are split on commas and paired by index with the panels already under
            // groupSkill.
            FashionSkillItemPanel[] skillPanels = groupSkill.GetComponentsInChildren<FashionSkillItemPanel>();
            // Icons come from global def 182, comma-separated, in the same order as the skill ids.
            string[] skillIcons = SingleInstance<GlobalDefManager>.instance.GetDataByID(182).m_value.Split(',');         //临时方法
            for (int i = 0; i < skillPanels.Length; i++)
            {
                // Panels beyond the end of either list receive an empty string.
                string skillId = i < skillIds.Length ? skillIds[i] : string.Empty;
                string skillIcon = i < skillIcons.Length ? skillIcons[i] : string.Empty;
                skillPanels[i].UpdateUI(skillId, skillIcon, skillTip);
            }

            //模型
            UpdateModel(currentFashionDef);
        }

        /// <summary>
        /// 等级经验
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="nextExp"></param>
        private void UpdateExp(int exp, int nextExp)
        {
            // Shown as text, for example "30/100".
            levelTextExp.text = exp + "/" + nextExp;
            // Multiplying by 1f forces float division, so 30/100 gives 0.3 instead of 0, and
            // 150/100 is capped at 1.
            float fill = Math.Min(exp * 1f / nextExp, 1f);
            levelImageExpProgress.fillAmount = fill;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="attrs"></param>
        /// <param name="maxUseNum"></param>
        private void UpdateAttribute(string attrs, int maxUseNum)
        {
            // Expects "key_value" pairs separated by commas, and each entry needs an underscore.
            // TryParse leaves 0 where a number is unreadable.
            var attrLists = attrs.Split(',');
            List<ProtoMessage.BaseAttribute> attributeLists = new List<ProtoMessage.BaseAttribute>();
            for (int i = 0; i < attrLists.Length; i++)
            {
                ProtoMessage.BaseAttribute attr = new ProtoMessage.BaseAttribute();
                string attrText = attrLists[i];
                var keyValue = attrText.Split('_');
                int key;
                int.TryParse(keyValue[0], out key);
                int value;
                int.TryParse(keyValue[1], out value);

                // The numeric key is cast directly to AttributeType.
                attr.basetype = (ProtoMessage.AttributeType)key;
                attr.attrValue = value;

                attributeLists.Add(attr);
            }

            //没有战力数据，暂时使用一，二级属性计算
            textFight.text = Util.FightUtils.Instance.GetBaseAttrsFight(attributeLists).ToString();
            // Old attribute panels are destroyed before new ones are built, so repeated refreshes
            // don't pile up.
            var itemPanels = attrGridLayout.GetComponentsInChildren<FabaoAttrItemPanel>();              //属性Item
            foreach (var itemPanel in itemPanels)
            {
                Destroy(itemPanel.gameObject);
            }
            // Each panel shows two attributes. With 5 attributes, three panels are built and the
            // last gets (attr 4, null).
            for (int i = 0; i < attributeLists.Count; i += 2)
            {
                var attrPanel = Instantiate(attrItemPrefab);
                Util.Helper.AddChild(attrGridLayout.transform, attrPanel.transform);
                attrPanel.gameObject.SetActive(true);
                var attr2 = i + 1 < attributeLists.Count ? attributeLists[i + 1] : null;
                attrPanel.UpdateUI(attributeLists[i], attr2);
            }

            //魂珠
            var soulbeadItems = Util.BaseManager<FashionCultureManager>.instance.GetFashionItemConsume(type, 2);
            // The soul bead panels are fixed in the layout and read soulbeadItems by the same
            // index, so the consume list needs at least as many entries.
            var soulbeadPanels = groupSoulBead.GetComponentsInChildren<FabaoSoulBeadItemPanel>();
            for (int i = 0; i < soulbeadPanels.Length; i++)
            {
                // itemId and havaNum are captured per iteration. havaNum is the bag count at build
                // time, and it is refreshed only when UpdateInfo runs again.
                int itemId = soulbeadItems[i].m_itemId;
                var soulbeadPanel = soulbeadPanels[i];
                soulbeadPanel.UpdateUI(itemId.ToString(), true);
                soulbeadPanel.textNum.text = Util.BaseManager<FashionCultureManager>.instance.GetItemUseInfo(type, itemId).ToString();
                int havaNum = Util.BaseManager<ItemBagPack>.GetInstance().GetItemNumber(itemId, ProtoMessage.Bag_Type.Bag);
                UIEventListener.Get(soulbeadPanel.imageQuality.gameObject).OnClick = go =>
                {
                    // A click sends a use request only if the item was held at build time, then
                    // always opens the tip.
                    if (havaNum > 0)
                    {
                        Util.BaseManager<FashionCultureManager>.instance.RequestFashionCultureSoulBeadUse(itemId);
                    }
                    GoodsDef itemDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(itemId);
                    // Fixed tip position.
                    Vector3 pos = new Vector3(-182f, -350f, 0f);
                    // The tip line shows the item's current use count against maxUseNum.
                    string content = string.Format(Helper.GetLanguage(60001334), Util.BaseManager<FashionCultureManager>.instance.GetItemUseInfo(type, itemId), maxUseNum) + "\n";
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", new object[] { itemDef, pos, content });
                };
            }
        }

        /// <summary>
        /// 更新模型与信息
        /// </summary>
        /// <param name="frDef"></param>
        private void UpdateModel(FashionRankDef frDef)
        {
            // The rank def points to a fashion def that supplies the name, camera offsets and
            // mesh.
            var fashionDef = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(frDef.m_fashionId);
            // The name, camera and model are reloaded only when the fashion id changes. Ranks
            // sharing a fashion keep the loaded model.
            if (showFashionDef == null || showFashionDef.m_fashionId != frDef.m_fashionId)
            {
                textName.text = Helper.GetLanguage(fashionDef.m_name);
                // m_post holds six numbers: the first three set the camera's local position and
                // the next three its local euler angles.
                string[] postArr = fashionDef.m_post.Split(',');
                Vector3 postion = new Vector3();
                postion.x = float.Parse(postArr[0]);
                postion.y = float.Parse(postArr[1]);
                postion.z = float.Parse(postArr[2]);
                cameraModel.localPosition = postion;

                postion.x = float.Parse(postArr[3]);
                postion.y = float.Parse(postArr[4]);
                postion.z = float.Parse(postArr[5]);
                cameraModel.localEulerAngles = postion;

                // The old model is removed before the async load, so only the newly loaded one
                // remains under modelPos.
                Helper.RemoveAllChildren(modelPos);
                // The callback clones the loaded asset, moves it to the UI model layer, and
                // parents it with zeroed local transform.
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(fashionDef.m_meshName, new Action<GameObject>(go =>
                 {
                     var role = Object.Instantiate<GameObject>(go);
                     Helper.ChangeRenderLayer(role.transform, GameDefine.LayerDefine.UIModelLayer);
                     role.AddComponent<UIModelShaderAdapter>();
                     // Assigned here, so dragging works only after loading finishes.
                     m_role_obj = role;
                     role.transform.SetParent(modelPos, false);
                     role.transform.localEulerAngles = new Vector3(0, 0, 0);
                     role.transform.localPosition = Vector3.zero;
                     // The type field is read at callback time, so a type switch during loading
                     // affects the placement.
                     if (type == 1)
                     {
                         modelPos.localPosition = new Vector3(0f, -2f, 5f);
                         modelPos.localEulerAngles = new Vector3(0f, 90f, 0f);
                     }
                     else
                     {
                         modelPos.localPosition = new Vector3(0f, 0f, 5f);
                         modelPos.localEulerAngles = new Vector3(0f, 0f, 0f);
                     }
                 }), true);
            }
            // Assigned after the comparison above, which needs the previous value.
            showFashionDef = frDef;
            // The equip toggle is offered only for ranks at or below the current one.
            toggleShow.gameObject.SetActive(frDef.m_rank <= currentFashionDef.m_rank);
            toggleShow.isOn = Util.BaseManager<FashionInfoManager>.instance.IsEquip(frDef.m_fashionId, type);
            // The left button is hidden at rank 1, since OnClickLeft steps back by id.
            if (showFashionDef.m_rank == 1)
            {
                //第一级
                buttonLeft.gameObject.SetActive(false);
            }
            else
            {
                buttonLeft.gameObject.SetActive(true);
            }

            // Browsing is limited to the rank right after the current one. With current id 10003
            // and next 10004, showing 10004 hides the right button. At the last rank, next id 0
            // disables this check and the m_next_id test below applies.
            bool isHig = (currentFashionDef.m_next_id != 0) && (showFashionDef.m_id >= currentFashionDef.m_next_id);
            if (showFashionDef.m_next_id == 0 || isHig)
            {
                buttonRight.gameObject.SetActive(false);
            }
            else
            {
                buttonRight.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Steps back by m_id - 1, which relies on consecutive rank ids.
        /// </summary>
        public void OnClickLeft()
        {
            if (showFashionDef.m_rank > 1)
            {
                var fr = Util.SingleInstance.SingleInstance<FashionRankDefManager>.instance.GetDataByID(showFashionDef.m_id - 1);
                UpdateModel(fr);
            }
        }
        /// <summary>
        /// Steps forward through m_next_id instead.
        /// </summary>
        public void OnClickRight()
        {
            if (showFashionDef.m_next_id != 0)
            {
                var fr = Util.SingleInstance.SingleInstance<FashionRankDefManager>.instance.GetDataByID(showFashionDef.m_next_id);
                UpdateModel(fr);
            }
        }

        /// <summary>
        /// 使用物品
        /// </summary>
        private void UpdateUseItems()
        {
            // Previous level-up item clones are destroyed before rebuilding.
            var levelUpItems = levelUseLayout.GetComponentsInChildren<GoodsChildItem>();
            foreach (var levelUpItem in levelUpItems)
            {
                Destroy(levelUpItem.gameObject);
            }
            // Consume kind 1 lists the level-up items; kind 2 is used for soul beads.
            var consumeItems = Util.BaseManager<FashionCultureManager>.instance.GetFashionItemConsume(type, 1);
            bool isShowRedPoint = false;
            foreach (var item in consumeItems)
            {
                var levelUpItem = Instantiate(levelUseItem);
                Util.Helper.AddChild(levelUseLayout.transform, levelUpItem.transform);
                levelUpItem.transform.localScale = Vector3.one * 0.8f;
                levelUpItem.gameObject.SetActive(true);
                int goodId = item.m_itemId;
                GoodsDef def = SingleInstance<GoodsDefManager>.GetInstance().GetDataByID(goodId);
                // Bag count drives the "ImageAdd" shortcut and the red point.
                var havaNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodId, ProtoMessage.Bag_Type.Bag);
                // Selecting an item stores its id for OnClickLevelUp and shows its name in the use
                // title.
                levelUpItem.UpdateUI(def, havaNum.ToString(), () =>
                {
                    selectLevelUpId = goodId;
                    textUseTitle.text = Helper.GetLanguage(10020205) + def.m_name;
                });
                // The clone needs an "ImageAdd" child with GetWay, shown only when none of the
                // item is held.
                var imageAdd = levelUpItem.transform.Find("ImageAdd").GetComponent<GetWay>();
                imageAdd.itemID = goodId;
                imageAdd.gameObject.SetActive(havaNum <= 0);
                if (havaNum > 0 && !isShowRedPoint) isShowRedPoint = true;

                // After a type change selectLevelUpId is 0, so the first item is chosen. Otherwise
                // the previously chosen item's toggle is turned back on.
                if (selectLevelUpId == 0)
                {
                    //默认选中第一个
                    selectLevelUpId = goodId;
                    var toggle = levelUpItem.GetComponent<Toggle>();
                    toggle.isOn = true;
                }
                else if (selectLevelUpId == goodId)
                {
                    var toggle = levelUpItem.GetComponent<Toggle>();
                    toggle.isOn = true;
                }
                UIEventListener.Get(levelUpItem.imageQuality.gameObject).OnClick = obj =>
                {
                    UIItemSimpleTips.Show(goodId);
                };
            }

            // A red point shows on every level button if any consume item is held.
            foreach (var button in buttonsUp)
            {
                button.transform.Find("RedPoint").gameObject.SetActive(isShowRedPoint);
            }


            //升阶
            var costItems = starUpUseLayout.GetComponentsInChildren<GoodsInfoItem>();
            // Cost clones are rebuilt the same way.
            foreach (var cost in costItems)
            {
                Destroy(cost.gameObject);
            }
            isShowRedPoint = false;
            // For costs "101,5;102,2", two items are built: 5 of item 101 and 2 of item 102. Any
            // non-empty costs string turns levelUpPanel on.
            if (!string.IsNullOrEmpty(costs))
            {
                string[] costArr = costs.Split(';');
                foreach (var cost in costArr)
                {
                    string[] cs = cost.Split(',');
                    var starItem = Instantiate(starUpUseItem);
                    Util.Helper.AddChild(starUpUseLayout.transform, starItem.transform);
                    starItem.transform.localScale = Vector3.one * 0.95f;
                    starItem.gameObject.SetActive(true);
                    int cID;
                    int.TryParse(cs[0], out cID);
                    int num;
                    int.TryParse(cs[1], out num);
                    GoodsDef def = SingleInstance<GoodsDefManager>.GetInstance().GetDataByID(cID);
                    starItem.UpdateUI(def.m_id, cs[1]);
                    var havaNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(cID, ProtoMessage.Bag_Type.Bag);
                    var imageAdd = starItem.transform.Find("ImageAdd").GetComponent<GetWay>();
                    imageAdd.itemID = cID;
                    // The get-way shortcut appears when fewer than the required count are held.
                    imageAdd.gameObject.SetActive(havaNum < num);
                    // A met cost shows "have/need"; a short one shows the held count in red.
                    if (havaNum >= num)
                    {
                        starItem.textNum.text = havaNum + "/" + num;
                        if (!isShowRedPoint) isShowRedPoint = true;
                    }
                    else
                    {
                        starItem.textNum.text = "<color=#f00>" + havaNum + "</color>/" + num;
                    }
                }
                //如果有进阶药剂显示升级屏蔽
                levelUpPanel.SetActive(true);
            }
            // The star-up red point is lit when at least one cost is fully met.
            buttonStarUp.transform.Find("RedPoint").gameObject.SetActive(isShowRedPoint);
        }

        /// <summary>
        /// The first argument selects the type. A missing argument, 0 or unparsable text all give
        /// type 1, and "2" turns on toggle index 1.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            //更新监听
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.FashionCultureInfo, UpdateInfo);
            // The bag update refreshes only the consume items, not the whole panel.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateUseItems);
            int showType = 1;
            if (_args.Length > 0)
            {
                int.TryParse(_args[0].ToString(), out showType);
                showType = showType == 0 ? 1 : showType;
            }
            else showType = 1;
            togglesType[showType - 1].isOn = true;
            // Setting isOn to the value it already has raises no onValueChanged, so the event is
            // invoked here so a request goes out on every show. When isOn did change, the handler
            // runs twice.
            togglesType[showType - 1].onValueChanged.Invoke(true);        //别的Toggle关闭不触发更新
        }

        /// <summary>
        /// Removes the same delegates OnShow added, so a hidden panel stops refreshing.
        /// </summary>
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.FashionCultureInfo, UpdateInfo);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateUseItems);
        }

        /// <summary>
        /// Shows or hides the first child of the right and left weapon bones, skipping a bone that
        /// is missing or has no children.
        /// </summary>
        public void SetWeaponEnable(CharacterMeshContrll characterMeshContrll, bool state)
        {
            if (characterMeshContrll.m_mWeaponBone && characterMeshContrll.m_mWeaponBone.childCount > 0)
            {
                characterMeshContrll.m_mWeaponBone.GetChild(0).gameObject.SetActive(state);
            }
            if (characterMeshContrll.m_lWeaponBone && characterMeshContrll.m_lWeaponBone.childCount > 0)
            {
                characterMeshContrll.m_lWeaponBone.GetChild(0).gameObject.SetActive(state);
            }
        }

        /// <summary>
        /// 点击升级
        /// </summary>
        /// <param name="clickType"></param>
        public void OnClickLevelUp(int clickType)
        {
            //点击的升级信息
            Util.BaseManager<FashionCultureManager>.instance.RequestFashionCultureUpLevel(clickType, selectLevelUpId, type);
        }

        /// <summary>
        /// Advancement request for the current type.
        /// </summary>
        public void OnClickAdvanced()
        {
            Util.BaseManager<FashionCultureManager>.instance.RequestFashionCultureAdvanced(type);
        }

        /// <summary>
        /// Opens the phantom panel for the current type.
        /// </summary>
        public void OnClickPhantom()
        {
            UIManager.Instance.ShowUI("ui_fashionculture_phantom_panel", type);
        }

        /// <summary>
        /// 切换类型
        /// </summary>
        /// <param name="_type"></param>
        private void OnChangeType(int _type)
        {
            // Clearing selectLevelUpId makes the next UpdateUseItems select the new type's first
            // item. The panel itself refreshes when the FashionCultureInfo event calls UpdateInfo.
            type = _type;
            selectLevelUpId = 0;
            Util.BaseManager<FashionCultureManager>.instance.RequestFashionCultureInfo(type);

        }
        /// <summary>
        /// Filled in OnLoaded from buttonsLevel.
        /// </summary>
        private Button[] buttonsUp;

        /// <summary>
        /// Indexed by type - 1.
        /// </summary>
        private Toggle[] togglesType;
        /// <summary>
        /// The model clone from the last finished load, rotated by dragging.
        /// </summary>
        private GameObject m_role_obj;

    }
}
