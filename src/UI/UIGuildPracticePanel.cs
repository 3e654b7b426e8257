/*
 * Shows the guild practice panel for one practice type. It looks up the definition for the current
 * practice level and displays the experience bar, the coin cost and the required stone count.
 * PreShow takes the type from its first argument, selects the first toggle and calls UpdateUI,
 * which sets curDef and goodsDefUse; UpdateImageStone then reads both. The toggles set useType,
 * which OnClickPracticeup sends together with the type. Practice, currency and bag events refresh,
 * in turn, the whole view, the owned coin text and the stone count, and the bag subscription
 * exists only while the object is enabled.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIGuildPracticePanel : UIBase
    {
        public Text textTitle;
        public Text textLabel;
        public Text textLabelValue;
        public Image imageProgress;
        public Toggle[] toggles;
        public Text textExp;
        public Text textCoinCost;
        public Text textCoinOwner;
        public GameObject imageStone;

        /// <summary>
        /// A value of 1 selects the attack data and texts in UpdateUI; any other value selects the
        /// defence data.
        /// </summary>
        int practiceType;
        /// <summary>
        /// One-based index of the selected toggle; for example, turning on toggles[1] sets it to 2.
        /// </summary>
        private int useType = 1;

        private GoodsDef goodsDefUse;
        private GuildpracticeDef curDef;

        public override void OnLoaded()
        {
            base.OnLoaded();
            for (int i = 0; i < toggles.Length; ++i)
            {
                // Copies the loop index so each listener keeps its own value rather than the
                // shared loop variable.
                int tempI = i;
                toggles[i].onValueChanged.AddListener((value) =>
                {
                    // Only the toggle that turns on writes useType, so the one turning off cannot
                    // overwrite it.
                    if (value == true)
                    {
                        useType = tempI + 1;
                    }
                });
            }
            SingleInstance<Game.GameEventManager>.Instance.AddEvent<int>(Game.GameEventEnum.Guild_Practice_Update, OnPracticeUpdate);
            SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.Currency_Changed, OnCurrencyChanged);
        }

        private void OnEnable()
        {
            SingleInstance<Game.GameEventManager>.Instance.AddEvent(Game.GameEventEnum.BackPackUI_UpdateItem, UpdateImageStone);
        }

        private void OnDisable()
        {
            SingleInstance<Game.GameEventManager>.Instance.RemoveEvent(Game.GameEventEnum.BackPackUI_UpdateItem, UpdateImageStone);
        }

        /// <summary>
        /// sourceType is ignored; any practice update redraws the whole panel.
        /// </summary>
        void OnPracticeUpdate(int sourceType)
        {
            UpdateUI();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // _args[0] must be a boxed int, or the cast throws.
            practiceType = (int)_args[0];

            toggles[0].isOn = true;
            // Invoked explicitly so useType is reset to 1 even when toggles[0] was already on and
            // setting isOn raised no change.
            toggles[0].onValueChanged.Invoke(true);

            UpdateUI();
        }

        void UpdateUI()
        {
            GuildPractice practiceData;

            if (practiceType == 1)
            {
                practiceData = BaseManager<GuildInfoManager>.instance.GetGuildPracticeAttack();
                textTitle.text = Helper.GetLanguage(50010053);
                textLabel.text = Helper.GetLanguage(50010055);
            }
            else
            {
                practiceData = BaseManager<GuildInfoManager>.instance.GetGuildPracticeDefence();
                textTitle.text = Helper.GetLanguage(50010054);
                textLabel.text = Helper.GetLanguage(50010056);
            }

            // Definition ids combine type and level; for example, type 2 at level 15 gives 20015.
            int practiceId = practiceType * 10000 + practiceData.level;
            curDef = SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceId);

            // m_consume holds a goods id and a count separated by a comma; this reads the id, and
            // UpdateImageStone reads the count at index 1.
            string[] stoneTemp = curDef.m_consume.Split(',');
            int useGoodsId;
            int.TryParse(stoneTemp[0], out useGoodsId);
            goodsDefUse = SingleInstance<GoodsDefManager>.Instance.GetDataByID(useGoodsId);

            // The second toggle's label is language text 10020205 followed by the goods name.
            toggles[1].transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(10020205) + goodsDefUse.m_name;
            textLabelValue.text = practiceData.level.ToString();
            textExp.text = string.Format("{0}/{1}", practiceData.experience.ToString(),curDef.m_exp_need.ToString());

            Vector2 sizeTemp = imageProgress.transform.parent.GetComponent<RectTransform>().sizeDelta;
            // The bar width scales the parent's width by experience over m_exp_need; for example,
            // a width of 400 with 30 of 120 gives 100.
            float x = sizeTemp.x * practiceData.experience / curDef.m_exp_need;
            sizeTemp.x = x;
            imageProgress.rectTransform.sizeDelta = sizeTemp;

            textCoinOwner.text = BaseManager<GuildInfoManager>.instance.GetGuildAwardPoint().ToString();
            // Shows the second comma-separated part of m_coin_cost as the cost.
            textCoinCost.text = curDef.m_coin_cost.Split(',')[1].ToString();

            UpdateImageStone();
        }

        void UpdateImageStone()
        {
            string[] stoneTemp = curDef.m_consume.Split(',');
            int stoneNeed;

            // A count that does not parse leaves stoneNeed at 0, so any owned amount is shown as
            // enough.
            int.TryParse(stoneTemp[1], out stoneNeed);
            Image imageIcon = imageStone.transform.Find("ImageIcon").GetComponent<Image>();
            GetWay wayAdd = imageStone.transform.Find("ImageAdd").GetComponent<GetWay>();
            Text hava = imageStone.transform.Find("ImageCount/TextStoneHava").GetComponent<Text>();

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(this.goodsDefUse.m_icon, delegate (Sprite _sprite)
            {
                imageIcon.sprite = _sprite;
            },true);
            wayAdd.itemID = goodsDefUse.m_id;

            long num = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodsDefUse.m_id, Bag_Type.Bag);

            // With enough stones the count shows plainly and the get-way button hides; otherwise
            // the owned count turns red and the button appears.
            if (num >= stoneNeed)
            {
                hava.text = num + "/" + stoneNeed;
                wayAdd.gameObject.SetActive(false);
            }
            else
            {
                hava.text = "<color=#F00>" + num + "</color>/" + stoneNeed;
                wayAdd.gameObject.SetActive(true);
            }
        }

        public void OnClickPracticeup()
        {
            // The view is redrawn by the Guild_Practice_Update event, not by this call.
            BaseManager<GuildInfoManager>.instance.RequestPracticeup(practiceType,useType);
        }

        void OnCurrencyChanged()
        {
            textCoinOwner.text = BaseManager<GuildInfoManager>.instance.GetGuildAwardPoint().ToString();
        }
    }
}
