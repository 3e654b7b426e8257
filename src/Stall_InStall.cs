/*
 * Detail panel for a stall item with the InStall tag. Show fills the same fields as the Display
 * panel, makes the icon open item tips, and starts a countdown that hides the panel at zero. Close
 * and Cancel hide it, while StallDown sends the stall-down request at once, with no confirmation
 * step. A StallData event raised while the panel is enabled hides it through Result.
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

public class Stall_InStall : MonoBehaviour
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
    /// Last item passed to Show; both the stall-down request and the item tips read it.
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
    /// Button handlers are bound once here, while the icon handler is bound in Show instead.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(cancel).OnClick = OnClickClose;
        UIEventListener.Get(stalldown).OnClick = OnClickStallShow;
    }

    /// <summary>
    /// The subscription follows the enabled state, so a hidden panel ignores StallData.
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
    /// data.def must be non-null, since its quality, icon, name and id are read without a check.
    /// </summary>
    public void Show(MarketData.MarketItem data)
    {
        this.data = data;
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.def.m_quality), (sprite) => { this.quality.sprite = sprite; });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(data.def.m_icon, (sprite) => { this.icon.sprite = sprite; });
        name.text = data.def.m_name;
        unitPrice.text = data.price.ToString("N0");
        count.text = data.count.ToString();
        // Assigning replaces any handler from an earlier Show. The handler reads data when
        // clicked, so it always uses the latest item.
        UIEventListener.Get(icon.gameObject).OnClick = OnClickTips;
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(data.currencyType);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (sprite) => { this.unitPriceType.sprite = sprite; });
        // Started last, after all fields are filled; a new countdown starts on each Show, and the
        // previous one is stopped first.
        StopAllCoroutines();
        StartCoroutine(CountDownWorld(data.countdown));
    }

    private void OnClickClose(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends the request directly. The panel stays open until StallData, the timer or a close
    /// button hides it.
    /// </summary>
    private void OnClickStallShow(GameObject obj)
    {
        Util.BaseManager<MarketData>.Instance.StallDown(data.stallID);
    }

    /// <summary>
    /// Counts down once a second in hh:mm:ss; for example, 61 seconds shows 00:01:01 and then
    /// 00:01:00. At zero it hides the panel, which also triggers OnDisable and drops the StallData
    /// handler.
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

    /// <summary>
    /// Shows the simple item tips for the current item's definition id.
    /// </summary>
    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(data.def.m_id);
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
