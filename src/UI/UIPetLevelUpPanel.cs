/*
 * A pet level-up panel that shows one pet's level and experience bar, plus a row of upgrade-item
 * slots whose item ids come from a comma-separated global setting. PreShow takes the pet from its
 * first argument, loads the pet's icon, fills the progress display through OnExpChange and fills
 * the slots through InitItems. Main-character level-ups and, while enabled, bag updates re-run
 * InitItems so counts and unlock states stay current. Pet experience events refresh the progress
 * display only for the pet being shown. Slot buttons and OnClickButton both end in PetManager
 * level-up requests.
 */
using UnityEngine;
using Util.Resources;
using Util;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using UnityEngine.UI;

namespace UI
{
    public class UIPetLevelUpPanel : UIFrameWork.UIBase
    {
        public Image imageIcon;
        public Text textLevel;
        public Image imageProgress;
        public Text textLevelProgress;
        public HorizontalLayoutGroup horizontalLayout;

        /// <summary>
        /// Set from PreShow's first argument and replaced with a fresh copy from PetManager on each
        /// matching experience change; OnExpChange reads its petId before anything else.
        /// </summary>
        private PetInfo petInfo;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // Both handlers stay registered after OnLoaded, while the bag-update handler below is
            // added and removed with the component's enabled state.
            SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.MainCharacterLevelUp, InitItems);
            SingleInstance<Game.GameEventManager>.Instance.AddEvent<long>(Game.GameEventEnum.Pet_Level_Exp_Change, OnExpChange);
        }

        private void OnEnable()
        {
            SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.BackPackUI_UpdateItem, InitItems);
        }
        private void OnDisable()
        {
            SingleInstance<Game.GameEventManager>.Instance.RemoveEvent(Game.GameEventEnum.BackPackUI_UpdateItem, InitItems);
        }

        /// <summary>
        /// Ignores events for other pets, then re-reads the pet so level and experience come from
        /// PetManager rather than the stale copy.
        /// </summary>
        private void OnExpChange(long petID)
        {
            if (petInfo.petId == petID)
            {
                petInfo = Game.PetManager.Instance.GetPetById(petID);
                textLevel.text = petInfo.level + Helper.GetLanguage(50020002); // 等级
                PetDef pet = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
                int level;
                // The level table key is the quality digits followed by the level digits, e.g.
                // quality 3 and level 12 give "312", so 312; unparsable text leaves 0.
                int.TryParse(pet.m_quality.ToString() + petInfo.level, out level);
                Pet_levelDef def = SingleInstance<Pet_levelDefManager>.Instance.GetDataByID(level);
                textLevelProgress.text = petInfo.exp + "/" + def.m_next_exp;
                // The bar width is a fraction of its parent's width, e.g. parent 200, exp 30, next
                // 120 gives 200*30/120 = 50.
                RectTransform rectTransform = imageProgress.transform.parent.GetComponent<RectTransform>();
                Vector2 v = rectTransform.sizeDelta;
                float l = v.x * petInfo.exp / def.m_next_exp;
                v.x = l;
                imageProgress.rectTransform.sizeDelta = v;
            }
        }

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            petInfo = (PetInfo)_args[0];
            PetDef pet = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(pet.m_iconName, _sprite => { imageIcon.sprite = _sprite; }, true);

            OnExpChange(petInfo.petId);
            InitItems();
        }

        /// <summary>
        /// Rebuilds every child slot of the layout from scratch, so it can run on each triggering
        /// event.
        /// </summary>
        private void InitItems()
        {
            string globalValue = SingleInstance<GlobalDefManager>.Instance.GetDataByID(68).m_value; // 提供的道具
            string[] goodsIds = globalValue.Split(',');

            // Slot i uses the i-th id in the setting, so the setting must list at least as many
            // ids as the layout has children.
            for (int i = 0; i < horizontalLayout.transform.childCount; i++)
            {
                int goodId;
                int.TryParse(goodsIds[i], out goodId);
                Transform tf = horizontalLayout.transform.GetChild(i);
                Image imageQuality = tf.Find("ImageQuality").GetComponent<Image>();
                Image imageIcon = tf.Find("ImageQuality/ImageIcon").GetComponent<Image>();
                Text textNum = tf.Find("ImageNum/TextNum").GetComponent<Text>();
                Text textLabel = tf.Find("TextLabel").GetComponent<Text>();
                Button buttonUse = tf.Find("ButtonUse").GetComponent<Button>();
                GetWay getWay = tf.Find("ImageQuality/ImageAdd").GetComponent<GetWay>();

                GoodsDef goods = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodId);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goods.m_quality), sprite => { imageQuality.sprite = sprite; }, true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goods.m_icon, sprite => { imageIcon.sprite = sprite; }, true);
                textLabel.text = string.Format("{0}{1}{2}", goods.m_uselevel, Helper.GetLanguage(50020002), Helper.GetLanguage(50010065));//级解封
                int havaNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
                textNum.text = havaNum.ToString();
                getWay.itemID = goodId;

                // Items above the main character's level show only the unlock label; unlocked
                // items show the use button, and the get-way link appears only when none are held.
                if (MainCharacterBase.instance.mInfo.Level < goods.m_uselevel)
                {
                    textLabel.gameObject.SetActive(true);
                    buttonUse.gameObject.SetActive(false);
                    getWay.gameObject.SetActive(false);
                }
                else
                {
                    getWay.gameObject.SetActive(havaNum == 0);
                    textLabel.gameObject.SetActive(false);
                    buttonUse.gameObject.SetActive(true);
                }
                // Earlier handlers are removed first because InitItems runs again on events, and
                // stacked handlers would send one request per refresh.
                buttonUse.onClick.RemoveAllListeners();

                buttonUse.onClick.AddListener(() =>
                {
                    // havaNum is the count captured when this slot was last filled; bag updates
                    // refresh it by re-running InitItems.
                    if (havaNum == 0)
                    {
                        SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.MoveTips, goods.m_name + Helper.GetLanguage(50020012));//不足无法合成
                        return;
                    }
                    // Slot buttons always send type 1 with the slot's own item id.
                    PetManager.Instance.RequestPetUpLevel(1, this.petInfo.petId, goodId);
                });
            }
        }

        // type：根据type来确定升级合成料
        public void OnClickButton(int type)
        {
            // 判断背包中有没有合成材料
            string globalValue = SingleInstance<GlobalDefManager>.Instance.GetDataByID(68).m_value; // 提供的道具
            // Holding any one of the listed items is enough; the request then carries the caller's
            // type and item id 0.
            string[] goodsIds = globalValue.Split(',');
            bool isOwn = false;
            for (int i = 0; i < goodsIds.Length; i++)
            {
                int goodId;
                int.TryParse(goodsIds[i], out goodId);
                int havaNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
                if (havaNum > 0)
                {
                    isOwn = true;
                    break;
                }
            }
            if (isOwn)
            {
                PetManager.Instance.RequestPetUpLevel(type, this.petInfo.petId, 0);
            }
            else
            {
                SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.MoveTips, Helper.GetLanguage(50010596));//没有足够的材料
            }
        }
    } 
}
