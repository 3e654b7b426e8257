/*
 * Drives a timed exchange panel. UpdateUI reads an end time and a reward string from an
 * OperateActivity, restarts a countdown that ticks once per second, fills up to five reward slots
 * and shows the player's IngotBindValue currency. Awake must run first, because it looks up the
 * child widgets and builds the slot list that SetItemData walks. Each slot is a nested AwardItem
 * that loads its quality frame and icon sprites and opens an item tip when clicked. A detail
 * toggle shows extra text and registers a mask whose callback hides that text again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ProtoMessage;
using Game;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UIFrameWork;

public class DropOutPanel: MonoBehaviour
{
    private List<AwardItem> AwardItems;
    private Text CountDown;
    private Text MoneyNum;
    private Button ExChangeAward;
    private GameObject Detail;
    private Text DetailText;
    private Toggle DetailTog;

    /// <summary>
    /// End of the countdown in milliseconds, parsed from the activity value; StartCountDown
    /// compares it with server seconds multiplied by 1000.
    /// </summary>
    private long EndTime = 0;

    void Awake()
    {
        AwardItems = new List<AwardItem>();
        CountDown = UITools.RecursionSearch(transform, "CountDown").GetComponent<Text>();
        MoneyNum = UITools.RecursionSearch(transform, "Num").GetComponent<Text>();
        ExChangeAward = UITools.RecursionSearch(transform, "ExAward").GetComponent<Button>();
        Detail = UITools.RecursionSearch(transform, "DetailText").gameObject;
        DetailText = UITools.RecursionSearch(Detail.transform, "Text").GetComponent<Text>();
        DetailTog = UITools.RecursionSearch(transform, "DetailTog").GetComponent<Toggle>();
        ExChangeAward.onClick.AddListener(OnExAwardClick);
        DetailTog.onValueChanged.AddListener(OnDetailClick);
        InitItem();
    }

    private void OnDisable()
    {
        // Ends the countdown together with the panel; UpdateUI starts it again on its next call.
        StopAllCoroutines();
    }

    #region Event

    private IEnumerator StartCountDown()
    {
        // Remaining milliseconds. For example, EndTime 1700000060000 and server time 1700000000 s
        // give 60000, so the loop writes 61 ticks, from 60 s down to 0. After this the remainder
        // is counted down locally and the server time is not read again.
        long RestTime = EndTime - TimeHelper.GetServerUnixTime() * 1000;
        while (RestTime >= 0)
        {
            CountDown.text = UIHelp.ShowTime(RestTime, false);
            yield return new WaitForSeconds(1);
            RestTime -= 1000;
        }
    }

    #endregion

    public void UpdateUI(OperateActivity _data)
    {
        // If value does not parse, TryParse leaves EndTime at 0, so the countdown loop body never
        // runs and the label keeps its old text.
        long.TryParse(_data.value, out EndTime);
        // Stops a countdown left from an earlier call, so that only one coroutine writes to the
        // label.
        StopAllCoroutines();
        StartCoroutine("StartCountDown");
        // Only the first activity entry's reward is shown; with no entries an empty string is
        // passed instead.
        SetItemData(_data.activityList.Count > 0 ? _data.activityList[0].reward : string.Empty);
        SetPlayerMoney(BaseManager<CurrencyManager>.Instance.GetCurrencyByType(Currency_Type.IngotBindValue));
    }

    private void InitItem()
    {
        // Slots are found by the child names Item_1 to Item_5, and that order is the order in
        // which rewards fill them.
        for (int i = 0; i < 5; i++)
        {
            GameObject item = UITools.RecursionSearch(transform, string.Format("Item_{0}", i + 1)).gameObject;
            if(null != item)
            {
                AwardItem _item = new AwardItem(item);
                AwardItems.Add(_item);
            }
        }
    }

    //（Lst.1,ItemId1,Num1;Lst.2,ItemId2,Num2;...）Lst表示职业1战士2法师3道士0全职业
    private void SetItemData(string _Award)
    {
        List<GoodsDef> AwardConfigs = new List<GoodsDef>();
        List<int> AwardNums = new List<int>();
        // When the helper returns false, the slots keep whatever they showed before.
        if(Helper.AwardStringToItemAndNum(_Award, out AwardConfigs, out AwardNums, ';'))
        {
            for (int i = 0; i < AwardItems.Count; i++)
            {
                // Slot i shows only when a reward exists at index i. For example, 3 rewards show
                // slots 0 to 2 and hide 3 and 4; rewards beyond the slot count are not shown.
                bool isActive = AwardConfigs.Count - 1 >= i;
                AwardItems[i].root.SetActive(isActive);
                if (isActive)
                {
                    AwardItems[i].InitData(AwardConfigs[i]);
                }
            }
        }
    }

    private void SetPlayerMoney(long _Num)
    {
        MoneyNum.text = _Num.ToString();
    }

    private void OnExAwardClick()
    {

    }

    private void OnDetailClick(bool _IsOn)
    {
        // The detail text follows the toggle; turning it on also installs an event mask on the UI
        // root canvas.
        DetailText.gameObject.SetActive(_IsOn);
        if (_IsOn)
        {
            GameObject go = GameObject.Find("UIRootCanvas");
            if(null != go)
            {
                // The mask callback hides the text but leaves the toggle unchanged, so the toggle
                // can stay on while the text is hidden.
                UIHelp.ShowUIEventMask(go, (data) =>
                {
                    DetailText.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// One reward slot: the root Image shows the quality frame and the child named Equip shows the
    /// item icon.
    /// </summary>
    private class AwardItem
    {
        public GameObject root { get; private set; }
        public GoodsDef Config { get; private set; }
        private Image quality;
        private Image equip;

        public AwardItem(GameObject _Obj)
        {
            root = _Obj;
            quality = root.GetComponent<Image>();
            equip = UITools.RecursionSearch(root.transform, "Equip").GetComponent<Image>();
            // Config stays null until InitData runs, so a click before that opens no tip.
            UIEventListener.Get(root).OnClick = OnItemClick;
        }

        public void InitData(GoodsDef _Config)
        {
            Config = _Config;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(Config.m_quality), (Sprite sp) =>
            {
                quality.sprite = sp;
            }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Config.m_icon, (Sprite sp) =>
            {
                equip.sprite = sp;
            }, true);
        }

        private void OnItemClick(GameObject _Obj)
        {
            if(Config != null)
            {
                UIItemSimpleTips.Show(Config.m_id);
            }
        }
    }
}
