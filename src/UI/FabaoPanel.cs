/*
 * Shows the state of the one fabao held by Game.FaBaoManager: its name, 3D model, skill slots,
 * soul beads, attributes with a fight value, level and experience, star tier, and the goods used
 * to level up and to raise the star. Each section method calls GetFaBaoInfo() itself, so any one
 * of them can run alone when its game event fires, and UpdateFabao runs all of them. Lists are
 * redrawn by destroying the old children and instantiating the prefab fields again. Button
 * handlers only send requests to FaBaoManager, and the panel redraws only when the subscribed
 * events fire.
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class FabaoPanel : MonoBehaviour
    {
        [Header("升阶")]
        public Text textName;
        public Toggle toggleShow;
        public HorizontalLayoutGroup skillStar;
        public HorizontalLayoutGroup skillGroup;
        public HorizontalLayoutGroup skillSoulBead;
        public Image imageJieLevel;
        public GameObject modelPos;
        /// <summary>
        /// Shared tooltip object handed to every skill slot, which fills it in and shows it on long
        /// press.
        /// </summary>
        public GameObject skillTip;

        [Header("属性")]
        public Text textFight;
        public GridLayoutGroup attrGridLayout;
        public FabaoAttrItemPanel attrItemPrefab;
        public HorizontalLayoutGroup levelUseLayout;
        public GoodsChildItem levelUseItem;
        public Text textUseTitle;
        public Text levelTextLevel;
        public Text levelTextExp;
        public Image levelImageExpProgress;
        public GameObject buttonsLevel;

        [Header("升阶")]
        public VerticalLayoutGroup starUpLayout;
        public FabaoAttrStartPanel starUpItemPrefab;
        public HorizontalLayoutGroup starUpUseLayout;
        public GoodsInfoItem starUpUseItem;

        public GameObject buttonsStarUp;
        public Text textStarUpNeed;

        /// <summary>
        /// UpdateFabaoLevelUp indexes this list by the star row's m_star, so it needs an entry at
        /// every star value the star table uses.
        /// </summary>
        public List<Sprite> mJadeList = new List<Sprite>();

        /// <summary>
        /// Goods id picked for leveling up, where 0 means nothing is picked yet. It survives
        /// rebuilds of the goods row and is what OnClickLevelUp sends.
        /// </summary>
        private int selectLevelUpId;

        private void Awake()
        {
            // Awake subscriptions are removed only in OnDestroy, so they stay live while the
            // panel is disabled.
            SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.FaBaoUpdate, UpdateFabao);

            SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.FaBaoToggle, UpdateFabaoToggle);
            SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.FaBaoUpdate_Attribute, UpdateFabaoAttribute);
            SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.FaBaoUpdate_LevelUp, UpdateFabaoLevelUp);
            SingleInstance<Game.GameEventManager>.Instance.AddEvent<FaBaoSkillUpdateResponse>(Game.GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);

            // The click only sends a hide request. The toggle's state is later set from msg.isHide
            // by UpdateFabaoToggle and UpdateFabao.
            UIBase.AddEventTrigger(toggleShow.gameObject, EventTriggerType.PointerClick, delegate (BaseEventData args)
            {
                BaseManager<Game.FaBaoManager>.instance.RequestFaBaoHide();
            });
        }

        private void OnEnable()
        {
            // Backpack changes are only listened to while the panel is visible, because enabling
            // it rereads all goods counts through UpdateFabao.
            SingleInstance<Game.GameEventManager>.instance.AddEvent(Game.GameEventEnum.BackPackUI_UpdateItem, UpdateUseItems);

            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            // With no fabao data the panel shows a tip and skips the refresh, leaving what was
            // drawn before.
            if (msg == null)
            {
                SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips, Helper.GetLanguage(50010272));
                return;
            }
            UpdateFabao();
        }

        private void OnDisable()
        {
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.BackPackUI_UpdateItem, UpdateUseItems);
        }

        private void OnDestroy()
        {
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.FaBaoUpdate, UpdateFabao);
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.FaBaoToggle, UpdateFabaoToggle);
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.FaBaoUpdate_Attribute, UpdateFabaoAttribute);
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent(Game.GameEventEnum.FaBaoUpdate_LevelUp, UpdateFabaoLevelUp);
            SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<FaBaoSkillUpdateResponse>(Game.GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);
        }

        private void UpdateFabaoToggle()
        {
            var msg = Util.BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            if (msg != null)
            {
                toggleShow.isOn = msg.isHide;
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void UpdateFabao()
        {
            // Needs fabao data to exist, since msg is used without a check; OnEnable confirms this
            // before calling.
            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            var def = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(msg.transformId);
            textName.text = def.m_name;
            toggleShow.isOn = msg.isHide;

            UpdateFabaoSkill();
            UpdateFabaoSoulBead();
            UpdateFabaoAttribute();
            // UpdateFabaoLevelUp also calls UpdateStarUpItems and UpdateFabaoSkill, and
            // UpdateUseItems calls UpdateStarUpItems again, so those sections are drawn more than
            // once in one full refresh.
            UpdateFabaoLevelUp();
            UpdateUseItems();

            UpdateModel(def);
        }

        void UpdateModel(Fa_bao_transformDef def)
        {
            // Destroy takes effect at the end of the frame, so the children keep their indices
            // while this loop walks them.
            int count = modelPos.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                GameObject chid = modelPos.transform.GetChild(i).gameObject;
                Destroy(chid);
            }

            // The model arrives in a callback. It is copied, parented under modelPos, given the
            // shader adapter and moved to the UI model layer.
            SingleInstance<ResourceManager>.Instance.LoadGameObject(def.m_meshName, delegate (GameObject obj)
            {
                GameObject model = GameObject.Instantiate(obj);
                UITools.AddChild(model, modelPos.transform, true);
                model.SetActive(true);
                UITools.AddModelShaderAdapter(model);
                Helper.ChangeRenderLayer(model.transform, GameDefine.LayerDefine.UIModelLayer);
                // Transform def 400008 gets its own anchor x offset, and every other transform
                // uses 1.43.
                if(def.m_id == 400008)
                {
                    modelPos.transform.localPosition = new Vector3(0.82f, -0.5f, 0);
                }
                else
                {
                    modelPos.transform.localPosition = new Vector3(1.43f, -0.5f, 0);
                }
            }, true);
        }
        /// <summary>
        /// 更新法宝技能
        /// </summary>
        private void UpdateFabaoSkill()
        {
            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            if (msg == null) { return; }

            var def = SingleInstance<Fa_bao_starDefManager>.instance.GetDataByID(msg.starId);
            var currentStar = def.m_star;
            // The global value holds one comma-separated entry per skill slot, read by index, so
            // it needs at least as many entries as there are slot children.
            var openInfo = SingleInstance<GlobalDefManager>.instance.GetDataByID(165).m_value.Split(',');

            var skillItems = skillGroup.GetComponentsInChildren<FabaoSkillItemPanel>();
            for (int i = 0; i < skillItems.Length; i++)
            {
                // Slots past the end of the server's grid list get zeros for id, skill id and
                // grid.
                var skillId = i < msg.faBaoSkillInfosGrid.Count ? msg.faBaoSkillInfosGrid[i].id : 0;
                var def2 = i < msg.faBaoSkillInfosGrid.Count ? msg.faBaoSkillInfosGrid[i].skillId : 0;
                var grid = i < msg.faBaoSkillInfosGrid.Count ? msg.faBaoSkillInfosGrid[i].grid : 0;
                skillItems[i].UpdateUI(currentStar, skillId, def2, openInfo[i], grid, skillTip);
            }

        }
        /// <summary>
        /// 更新法宝魂珠
        /// </summary>
        private void UpdateFabaoSoulBead()
        {
            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            if (msg == null) { return; }

            // Each soul bead slot takes the goods id at its own index in this list, so the list
            // needs one entry per slot.
            var beadGoodsIds = SingleInstance<GlobalDefManager>.instance.GetDataByID(166).m_value.Split(',');

            var skillItems = skillSoulBead.GetComponentsInChildren<FabaoSoulBeadItemPanel>();
            for (int i = 0; i < skillItems.Length; i++)
            {
                skillItems[i].UpdateUI(beadGoodsIds[i]);
            }
        }

        private void UpdateUseItems()
        {
            var goodsIds = SingleInstance<GlobalDefManager>.instance.GetDataByID(163).m_value.Split(',');

            // The goods row is rebuilt from scratch on every backpack update.
            foreach (var item in levelUseLayout.GetComponentsInChildren<GoodsChildItem>())
            {
                Destroy(item.gameObject);
            }

            foreach (var goodsIdText in goodsIds)
            {
                int goodId;
                // A failed parse leaves goodId at 0, and that id is still looked up and shown.
                int.TryParse(goodsIdText, out goodId);
                var def = SingleInstance<GoodsDefManager>.GetInstance().GetDataByID(goodId);
                var child = Instantiate(levelUseItem);
                Helper.AddChild(levelUseLayout.transform, child.transform);
                child.transform.localScale = Vector3.one * 0.8f;
                child.gameObject.SetActive(true);
                var havaNum = BaseManager<Game.ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
                // Picking an item makes it the level-up material and puts its name in the title.
                child.UpdateUI(def, havaNum.ToString(), delegate()
                {
                    selectLevelUpId = goodId;
                    textUseTitle.text = Helper.GetLanguage(10020205) + def.m_name;
                });
                var image = child.transform.Find("ImageAdd").GetComponent<GetWay>();
                image.itemID = goodId;
                // The get-way marker appears only when the bag holds none of this goods.
                image.gameObject.SetActive(havaNum <= 0);

                // Keeps the choice across rebuilds. Example: with ids 101,102 and nothing picked,
                // 101 becomes picked and its toggle turns on. If 102 was picked, the rebuild turns
                // 102's toggle on again.
                if (selectLevelUpId == 0)
                {
                    selectLevelUpId = goodId;
                    var chi1 = child.GetComponent<Toggle>();
                    chi1.isOn = true;
                }
                else if (selectLevelUpId == goodId)
                {
                    var chi1 = child.GetComponent<Toggle>();
                    chi1.isOn = true;
                }
                UIEventListener.Get(child.imageQuality.gameObject).OnClick = delegate(GameObject obj)
                {
                    UIItemSimpleTips.Show(goodId);
                };
            }

            // Backpack changes reach this method, so the star-up costs are recounted here as well.
            UpdateStarUpItems();
        }
        /// <summary>
        /// 更新法宝属性
        /// </summary>
        private void UpdateFabaoAttribute()
        {
            var money = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            // Returns before touching the fight text or rows when there is no ability data,
            // leaving the old values on screen.
            if (money.ability == null) { return; }
            var baseattrs = money.ability.attr;
            textFight.text = FightUtils.Instance.GetBaseAttrsFight(baseattrs).ToString();

            foreach (var child in attrGridLayout.GetComponentsInChildren<FabaoAttrItemPanel>())
            {
                Destroy(child.gameObject);
            }

            // Two attributes per row. Example: 5 attributes give rows (0,1), (2,3) and (4,null).
            for (int i = 0; i < money.ability.attr.Count; i += 2)
            {
                var child = Instantiate(attrItemPrefab);
                Helper.AddChild(attrGridLayout.transform, child.transform);
                child.gameObject.SetActive(true);

                var attr2 = i + 1 < baseattrs.Count ? baseattrs[i + 1] : null;
                child.UpdateUI(baseattrs[i], attr2);
            }
        }
        /// <summary>
        /// 更新法宝等阶信息
        /// </summary>
        private void UpdateFabaoLevelUp()
        {
            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            var def = SingleInstance<Fa_bao_levelDefManager>.instance.GetDataByID(msg.levelExp.id);
            levelTextLevel.text = string.Format("LV:{0}", msg.levelExp.id);
            levelTextExp.text = msg.levelExp.exp + "/" + def.m_need_exp;
            // Clamped so the fill never passes full. Example: exp 150 with need 100 shows
            // "150/100" and fill 1.
            var progress = Mathf.Min((msg.levelExp.exp * 1.0f / def.m_need_exp), 1);
            levelImageExpProgress.fillAmount = progress;

            var def2 = SingleInstance<Fa_bao_starDefManager>.instance.GetDataByID(msg.starId);
            // Includes inactive buttons, so all of them are found whichever are hidden. Their
            // hierarchy order decides which index is which.
            var buttons = buttonsLevel.GetComponentsInChildren<Button>(true);
            // The first two buttons show while the level is below the star row's needed level, and
            // the third shows once the level reaches it.
            buttons[0].gameObject.SetActive(msg.levelExp.id < def2.m_need_level);
            buttons[1].gameObject.SetActive(msg.levelExp.id < def2.m_need_level);
            buttons[2].gameObject.SetActive(msg.levelExp.id >= def2.m_need_level);
            var style = def2.m_star;
            imageJieLevel.sprite = mJadeList[style];
            // A next id of 0 marks the last star row, which gets a fixed text instead of the
            // needed level.
            if (def2.m_next_id == 0)
            {
                textStarUpNeed.text = Helper.GetLanguage(50010272);
            }
            else
            {
                textStarUpNeed.text = string.Format(Helper.GetLanguage(50010273), def2.m_need_level);
            }

            var starLength = skillStar.transform.childCount;
            for (int i = 0; i < starLength; i++)
            {
                var child = skillStar.transform.GetChild(i);
                var child1 = child.Find("Image1");
                var child2 = child.Find("Image2");
                // Tiers up to 6 light Image1 on the first style stars, and higher tiers light
                // Image2 on the first style-6 stars. Example: style 4 lights Image1 on stars 0-3;
                // style 9 lights Image2 on stars 0-2.
                if (style <= 6)
                {
                    child1.gameObject.SetActive(style >= i + 1);
                    child2.gameObject.SetActive(false);
                }
                else
                {
                    child1.gameObject.SetActive(false);
                    child2.gameObject.SetActive(style >= i + 7);
                }
            }

            foreach (var child in starUpLayout.GetComponentsInChildren<FabaoAttrStartPanel>())
            {
                Destroy(child.gameObject);
            }

            // One star-up row for each comma-separated percent entry of the current star row.
            var percents = def2.m_star_ability_percent.Split(',');
            foreach (var percent in percents)
            {
                var child = Instantiate(starUpItemPrefab);
                Helper.AddChild(starUpLayout.transform, child.transform);
                child.gameObject.SetActive(true);
                child.UpdateUI(def2, percent);
            }

            UpdateStarUpItems();

            // The star tier decides which skill slots are open, so the slots are drawn again here.
            UpdateFabaoSkill();
        }

        private void UpdateStarUpItems()
        {
            var msg = BaseManager<Game.FaBaoManager>.instance.GetFaBaoInfo();
            var def = SingleInstance<Fa_bao_starDefManager>.instance.GetDataByID(msg.starId);
            foreach (var item in starUpUseLayout.GetComponentsInChildren<GoodsInfoItem>())
            {
                Destroy(item.gameObject);
            }

            // An empty cost string hides the star-up buttons and shows no cost items.
            if (!string.IsNullOrEmpty(def.m_costs))
            {
                // Costs are ';'-separated entries, each written as goodsId,count.
                var costs = def.m_costs.Split(';');
                foreach (var cost in costs)
                {
                    var costFields = cost.Split(',');
                    var child = Instantiate(starUpUseItem);
                    Helper.AddChild(starUpUseLayout.transform, child.transform);
                    child.transform.localScale = Vector3.one;
                    child.gameObject.SetActive(true);
                    int goodId;
                    int.TryParse(costFields[0], out goodId);
                    int goodNum;
                    int.TryParse(costFields[1], out goodNum);
                    var gooddef = SingleInstance<GoodsDefManager>.GetInstance().GetDataByID(goodId);
                    child.UpdateUI(gooddef.m_id, costFields[1]);
                    var havaNum = BaseManager<Game.ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
                    var image = child.transform.Find("ImageAdd").GetComponent<GetWay>();
                    image.itemID = goodId;
                    image.gameObject.SetActive(havaNum < goodNum);

                    // Counts are shown as owned/needed, with the owned part in red when short.
                    // Example: needing 5 with 3 owned shows red 3 and "/5", plus the get-way
                    // marker.
                    if (havaNum >= goodNum)
                    {
                        child.textNum.text = havaNum + "/" + goodNum;
                    }
                    else
                    {
                        child.textNum.text = "<color=#f00>" + havaNum + "</color>/" + goodNum;
                    }
                }
                buttonsStarUp.gameObject.SetActive(true);
            }
            else
            {
                buttonsStarUp.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The response body is not read; the slots are rebuilt from GetFaBaoInfo().
        /// </summary>
        private void UpdateFaBaoSkillAdd(FaBaoSkillUpdateResponse msg)
        {
            UpdateFabaoSkill();
        }
        #region Action

        public void OnClickTransform()
        {
            UIManager.Instance.ShowUI("ui_fabao_panel");
        }

        public void OnClickStar()
        {
        }

        /// <summary>
        /// The button's type is passed on unchanged, together with the goods id picked in the goods
        /// row.
        /// </summary>
        public void OnClickLevelUp(int type)
        {
            BaseManager<Game.FaBaoManager>.instance.RequestFaBaoUpLevel(type, selectLevelUpId);
        }

        public void OnClickStarUp()
        {
            BaseManager<Game.FaBaoManager>.instance.RequestFaBaoUpStar();
        }

        #endregion
    }
}
