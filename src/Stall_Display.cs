/*
 * Detail panel for a stall item with the Display tag. Show fills the item's icon, quality, name,
 * price, count and currency icon, and starts a countdown that hides the panel when it reaches
 * zero. Close and Cancel hide the panel. StallDown asks for confirmation in a tips panel before
 * sending the stall-down request, and a StallData event raised while the panel is enabled hides
 * it.
 */
using Game;
using System.Collections;
using System.Collections.Generic;
using UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

public class Stall_Display : MonoBehaviour
{
    private Image icon;

    private Image quality;

    private Image unitPriceType;

    private Text name;

    private Text unitPrice;

    private Text count;

    private Text time;

    private GameObject stalldown;

    private GameObject cancel;

    private GameObject close;

    /// <summary>
    /// Item from the last Show. The stall-down request reads its stallID, so Show must run before
    /// that button is used.
    /// </summary>
    private MarketData.MarketItem data;

    private void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        unitPriceType = UITools.RecursionSearch(transform, "UnitPriceType").GetComponent<Image>();
        unitPriceType = UITools.RecursionSearch(transform, "UnitPriceType").GetComponent<Image>();
        unitPrice = UITools.RecursionSearch(transform, "UnitPrice").GetComponent<Text>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
        stalldown = UITools.RecursionSearch(transform, "StallDown").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }

    /// <summary>
    /// Buttons are bound in Start, after Awake has found them.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(cancel).OnClick = OnClickClose;
        UIEventListener.Get(stalldown).OnClick = OnClickStallShow;
    }

    /// <summary>
    /// Any StallData event raised while the panel is active closes it through Result; OnDisable
    /// removes the handler.
    /// </summary>
    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.StallData, Result);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.StallData, Result);
    }

    private void Result()
    {
        OnClickClose(close);
    }

    /// <summary>
    /// data.def is used without a null check, so callers must pass an item that has a definition.
    /// </summary>
    public void Show(MarketData.MarketItem data)
    {
        this.data = data;
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.def.m_quality), (sprite) => { this.quality.sprite = sprite; });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(data.def.m_icon, (sprite) => { this.icon.sprite = sprite; });
        name.text = data.def.m_name;
        // Each Show stops the last countdown before starting a new one; coroutines also stop when the
        // panel is deactivated, which every close path does.
        StopAllCoroutines();
        StartCoroutine(CountDownWorld(data.countdown));
        unitPrice.text = data.price.ToString("N0");
        count.text = data.count.ToString();
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(data.currencyType);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (sprite) => { this.unitPriceType.sprite = sprite; });
    }

    /// <summary>
    /// Shows the remaining time as hh:mm:ss once a second and hides the panel after the last tick.
    /// For 3725 seconds the first text is 01:02:05. ts.Hours drops whole days, so 90000 shows
    /// 01:00:00. A count of zero or less skips the loop and hides the panel at once, inside Show.
    /// </summary>
    private IEnumerator CountDownWorld(int seconds)
    {
        while (seconds > 0)
        {
            System.TimeSpan ts = new System.TimeSpan(0, 0, seconds);
            time.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
            yield return new WaitForSeconds(1f);
            seconds--;
        }
        gameObject.SetActive(false);
    }

    private void OnClickClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The request goes out only from the tips panel's callback, not on the click itself.
    /// </summary>
    private void OnClickStallShow(GameObject obj)
    {
        UI.UITipsPanel.DoSimple(Helper.GetLanguage(50010378), true, (b) =>
        {
            BaseManager<MarketData>.Instance.StallDown(data.stallID);
        }, null);
    }

    private void SetQualitySprite(Sprite sprite)
    {
        this.quality.sprite = sprite;
    }

    private void SetIconSprite(Sprite sprite)
    {
        this.icon.sprite = sprite;
    }

    private void SetUnitPriceTypeSprite(Sprite sprite)
    {
        this.unitPriceType.sprite = sprite;
    }
}
