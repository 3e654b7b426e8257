/*
 * Shows the monthly and permanent VIP cards. VIPCardPanel finds the two card children, tags each
 * CardItem with its type, requests VIP status on enable, and updates each card from the VipList
 * response. An unbought card shows its price, a reward list fetched with isFirst true and a buy
 * button. Show switches a card to the owned view, with a claim button whose look follows the
 * status, a remaining-days line and a reward list fetched with isFirst false. Buying starts
 * payment, the owned button sends a package request, and reward icons open a tip for the goods id
 * stored in the cell's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Resources;

public class VIPCardPanel : MonoBehaviour
{
    /// <summary>
    /// Card components for the MonthCard and ForeverCard descendants, created or fetched once by
    /// Init.
    /// </summary>
    CardItem month;
    CardItem forever;

    /// <summary>
    /// Makes Init run only once, whether it is called from Awake or from UpdateVIP.
    /// </summary>
    private bool isInit;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Searches the whole hierarchy below this transform and adds a CardItem where one is missing.
    /// Both cards are hidden here and enabled in UpdateVIP, so the CardItem.OnEnable that runs then
    /// already has the type it uses to look up its VipDef.
    /// </summary>
    public void Init()
    {
        if (isInit) return;
        isInit = true;
        month = UITools.AddMissComponent<CardItem>(UITools.RecursionSearch(transform, "MonthCard").gameObject);
        month.type = CardItem.Type.Month;
        forever = UITools.AddMissComponent<CardItem>(UITools.RecursionSearch(transform, "ForeverCard").gameObject);
        forever.type = CardItem.Type.Forever;
        month.gameObject.SetActive(false);
        forever.gameObject.SetActive(false);
    }

    /// <summary>
    /// Subscribes before sending the request so that the VipList response reaches UpdateVIP;
    /// OnDisable unsubscribes and hides both cards again.
    /// </summary>
    void OnEnable()
    {
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<VipResponse>(GameEventEnum.VipList, UpdateVIP);
        VipManager.instance.SendVipRequest();
    }
     
    void OnDisable()
    {
        month.gameObject.SetActive(false);
        forever.gameObject.SetActive(false);
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<VipResponse>(GameEventEnum.VipList, UpdateVIP);
    }

    /// <summary>
    /// For every VipDef key, a card with a matching response entry is shown with that entry, and a
    /// card without one is reset to its unbought view. Keys that are neither Month nor Forever are
    /// ignored. The final loop then calls Show for each Month or Forever entry in the response.
    /// </summary>
    void UpdateVIP(VipResponse obj)
    {
        Init();
        // If the cards were hidden, activating them runs CardItem.OnEnable, which loads the def
        // and the unbought view before any Show below.
        month.gameObject.SetActive(true);
        forever.gameObject.SetActive(true);
        
        //判断配表没有的，设置购买状态
        foreach (var vipDef in VipDefManager.instance.data)
        {
            bool isEnd = false;
            foreach (var vipInfo in obj.vipList)
            {
                if (vipInfo.modelID == vipDef.Key)
                {
                    isEnd = true;
                    // modelID maps directly onto the enum, with 1 as Month and 2 as Forever.
                    switch ((CardItem.Type)vipInfo.modelID)
                    {
                        case CardItem.Type.Month:
                            month.Show(vipInfo);
                            break;
                        case CardItem.Type.Forever:
                            forever.Show(vipInfo);
                            break;
                    }
                    break;
                }
            }
            if (!isEnd)
            {
                switch ((CardItem.Type)vipDef.Key)
                {
                    case CardItem.Type.Month:
                        month.UpdateShow();
                        break;
                    case CardItem.Type.Forever:
                        forever.UpdateShow();
                        break;
                }
            }
        }
       
        
        foreach (var vipInfo in obj.vipList)
        {
            switch ((CardItem.Type)vipInfo.modelID)
            {
                case CardItem.Type.Month:
                    month.Show(vipInfo);
                    break;
                case CardItem.Type.Forever:
                    forever.Show(vipInfo);
                    break;
            }
        }
    }
}

public class CardItem : MonoBehaviour
{
    public enum Type
    {
        Month = 1,
        Forever = 2
    }

    public Type type;
    Text title;
    Text firstReward;
    Text everyDayCount;
    GameObject month;
    GameObject forever;

    ScrollRect view;
    GameObject button;
    
    Text price;
    Text remain;

    /// <summary>
    /// The VipDef whose id equals the card's numeric type; while it is null, UpdateShow does
    /// nothing.
    /// </summary>
    VipDef def;

    /// <summary>
    /// Last VIP entry shown; it is null until the first Show and is compared with the next entry to
    /// detect a claim.
    /// </summary>
    Vip vipInfo;
    
    /// <summary>
    /// Set by OnClickBuy and cleared by the first later Show whose status is not 2, which also
    /// picks the m_vipBoxid_First box.
    /// </summary>
    bool isGetFirst;

    GameObject fx;

    private void Awake()
    {
        firstReward = UITools.RecursionSearch(transform, "FirstReward").GetComponent<Text>();
        everyDayCount = UITools.RecursionSearch(transform, "EverydayCount").GetComponent<Text>();
        month = UITools.RecursionSearch(transform, "Month").gameObject;
        forever = UITools.RecursionSearch(transform, "Forever").gameObject;
        view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        button = UITools.RecursionSearch(transform, "Button").gameObject;
        price = UITools.RecursionSearch(transform, "Price").GetComponent<Text>();
        remain = UITools.RecursionSearch(transform, "RemainDays").GetComponent<Text>();
        fx = UITools.RecursionSearch(transform, "FX").gameObject;
    }

    /// <summary>
    /// Reloads the def from the current type on each enable and returns early with a log if the
    /// table has no such id.
    /// </summary>
    void OnEnable()
    {
        def = VipDefManager.instance.GetDataByID((int) type);
        if (def == null)
        {
            Debug.Log(type + "对应的VIP_ID:" + (int)type + "不存在!!检查VIP表此ID是否存在!!");
            return;
        }
        UpdateShow();
    }

    /// <summary>
    /// Builds the unbought view: price plus a localized suffix, the remaining-days line hidden, and
    /// the button clickable, white and wired to buy.
    /// </summary>
    public void UpdateShow()
    {
        if (def == null) return;
        fx.gameObject.SetActive(true);
        
        firstReward.text = def.m_first_yuanbao.ToString();
        everyDayCount.text = def.m_everyday_yuanbao.ToString();

        month.SetActive(type == Type.Month);
        forever.SetActive(type == Type.Forever);
        
        UpdateRewardList(true);

       
        button.GetComponentInChildren<Text>().text = Helper.GetLanguage(10020407);
        UIEventListener.Get(button).OnClick = OnClickBuy;
        
        price.gameObject.SetActive(true);
        price.text = def.m_rmb + Helper.GetLanguage(50010479);
        remain.gameObject.SetActive(false);
        button.GetComponent<Image>().raycastTarget = true;
        button.GetComponent<Image>().color = Color.white;
        button.GetComponentInChildren<Text>().color = new Color(0.19f, 0.31f, 0.48f);
    }

    /// <summary>
    /// Fills view.content with one cell per reward, taking cell c from InstantiateChild, then hides
    /// the leftover children; for example, 3 rewards over 6 existing cells leave cells 3 to 5
    /// hidden. Each cell is named with its goods id so that OnClickTips can read it back through
    /// the icon's parent.
    /// </summary>
    void UpdateRewardList(bool isFirst)
    {
        int c = 0;
        List<CardGoodsItem> list = VipManager.instance.GetVipCardRewards(def, isFirst);
        for (int i = 0; i < list.Count; i++)
        {
            CardGoodsItem cardGoodsItem = list[i];
            Transform item = UITools.InstantiateChild(c, view.content, true);
            UITools.AddChild(item.gameObject, view.content, true);
            item.gameObject.SetActive(true);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(cardGoodsItem.def.m_quality), s => { item.Find("Quality").GetComponent<Image>().sprite = s; }, true);
            ResourceManager.Instance.LoadSpriteAsset(cardGoodsItem.def.m_icon, s => { item.Find("Icon").GetComponent<Image>().sprite = s; }, true);
            item.Find("Nun").GetComponent<Text>().text = Helper.FormatCopper(cardGoodsItem.num).ToString();
            item.Find("Nun").GetComponent<Text>().color = Color.white;
            item.Find("Nun").GetComponent<Text>().fontSize = 18;
            item.name = cardGoodsItem.def.m_id.ToString();
            UIEventListener.Get(item.Find("Icon").gameObject).OnClick = OnClickTips;
            c++;
        }

        for (int i = c; i < view.content.childCount; i++)
        {
            view.content.GetChild(i).gameObject.SetActive(false);
        }
        // With more than 5 cells the scroll area is adjusted and the grid is anchored to the upper
        // left; with 5 or fewer the grid is centred.
        if (c > 5)
        {
            UITools.SetScrollViewArea(view);
        }
        view.content.GetComponent<GridLayoutGroup>().childAlignment = c > 5
            ? TextAnchor.UpperLeft
            : TextAnchor.UpperCenter;
        view.horizontalNormalizedPosition = 0;
        view.gameObject.SetActive(false);
        view.gameObject.SetActive(true);
    }

    void OnClickTips(GameObject obj)
    {
        // The icon's parent is the reward cell, whose name UpdateRewardList set to the goods id.
        UIItemSimpleTips.Show(int.Parse(obj.transform.parent.name));
    }

    /// <summary>
    /// Switches the card to the owned view for vip.status: 1 turns the red point on with a claim
    /// label, 2 uses the claimed label and turns the button black with no raycasts, and any other
    /// value turns the red point off and keeps the current label. A box def is chosen either on the
    /// first Show after a buy or when the status moves from 1 to 2.
    /// </summary>
    public void Show(Vip vip)
    {
        fx.gameObject.SetActive(false);
        BoxDef boxDef = null;
        if (vipInfo == null && vip != null && vip.status != 2)
        {
            if (isGetFirst)
            {
                boxDef = BoxDefManager.instance.GetDataByID(def.m_vipBoxid_First);
                isGetFirst = false;
            }
        }
        else if (vipInfo != null && vipInfo.status == 1 && vip.status == 2)//和服务器端交互已1作为激活的，2为领取
        {
            // Daily box, chosen when the previous status was 1 and the new status is 2.
            boxDef = BoxDefManager.instance.GetDataByID(def.m_vipBoxid_EveryDay);
        }

        if (boxDef != null)
        {
            List<ItemAttribute> list = new List<ItemAttribute>();
            // Each ';' reward entry must have four comma fields, with fields 2, 3 and 4 giving the
            // item id, the count and a bind flag that counts as bound when above 0; a shorter
            // entry or a non-number throws.
            string[] strs = boxDef.m_reward.Split(';');
            foreach (var str in strs)
            {
                string[] temps = str.Split(',');
                int t0 = int.Parse(temps[0]);
                int t1 = int.Parse(temps[1]);
                int t2 = int.Parse(temps[2]);
                int t3 = int.Parse(temps[3]);
                ItemAttribute item = new ItemAttribute();
                item.bind = t3 > 0;
                item.count = t2;
                item.id = t1;
                item.modelId = t1;
                list.Add(item);
            }
        }

        // Stored after the comparison above so that the next Show compares against this entry.
        vipInfo = vip;

        UpdateRewardList(false);
        
        switch (vip.status)
        {
            case 1:
                // 可以领取
                button.transform.Find("RedPoint").gameObject.SetActive(true);
                button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010071);
                break;
            case 2:
                // 已领取
                button.transform.Find("RedPoint").gameObject.SetActive(false);
                button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010069);
                break;
            default:
                // 未激活
                button.transform.Find("RedPoint").gameObject.SetActive(false);
                break;
        }
        
        button.GetComponent<Image>().raycastTarget =  vip.status != 2;
        button.GetComponent<Image>().color = vip.status == 2 ? Color.black : Color.white;
        
        price.gameObject.SetActive(false);
        remain.gameObject.SetActive(true);
        // The Month card puts vip.day into its localized days text, while the Forever card shows
        // only the name and the suffix.
        switch (type)
        {
            case Type.Month:
                remain.text = def.m_name + string.Format(Helper.GetLanguage(50010522)+ "("+Helper.GetLanguage(50010523)+")", vip.day);
                break;
            case Type.Forever:
                remain.text = def.m_name + Helper.GetLanguage(50010522);
                break;
        }
        // From now on the button sends a claim request instead of starting a purchase.
        UIEventListener.Get(button).OnClick = OnClickGet;
    }

    void OnClickGet(GameObject obj)
    {
        VipManager.instance.SendVipPackageRequest(def);
    }

    /// <summary>
    /// Marks isGetFirst so that the next Show after payment picks the first-purchase box, then
    /// starts payment for the def's recharge id.
    /// </summary>
    void OnClickBuy(GameObject obj)
    {
        RechargeDef rechargeDef = RechargeDefManager.Instance.GetDataByID(def.m_recharge);
        isGetFirst = true;
        GamePay.instance.Pay(def.m_recharge);
    }
}
