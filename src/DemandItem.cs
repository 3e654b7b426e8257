/*
 * One row in the loot roll list for a dropped item. Show fills the quality frame, icon, name and
 * career marker from the item's GoodsDef and starts a per-second countdown on the give-up label.
 * It then wires two buttons: the main button sends isNeed 2 when the drop's job matches the
 * player's career and 1 otherwise, and give-up sends 0. Each choice builds a DropShakeNumber for
 * the item, queues it with DropItemManager under the drop id and total, hides the row and raises
 * UpdateAreaDropItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using System.Collections;
using UIFrameWork;
using Util.SingleInstance;
using ProtoMessage;
using Util.Resources;
using Game;

public class DemandItem : MonoBehaviour
{
    private Image quality;
    private Image icon;
    private GameObject jobItem;
    private Text name;
    private Text label;
    private Image job;
    private GameObject greedy_Or_Demand;
    private GameObject giveUp;

    /// <summary>
    /// Career icon sprites, matched by exact name.
    /// </summary>
    public Sprite[] icons;

    /// <summary>
    /// The drop last passed to Show.
    /// </summary>
    public DropShakeNumberInfo info;
    void Awake()
    {
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        label = UITools.RecursionSearch(transform, "Label").GetComponent<Text>();
        job = UITools.RecursionSearch(transform, "Job").GetComponent<Image>();
        greedy_Or_Demand = UITools.RecursionSearch(transform, "Greedy_Or_Demand").gameObject;
        jobItem = UITools.RecursionSearch(transform, "JobItem").gameObject;
        giveUp = UITools.RecursionSearch(transform, "GiveUp").gameObject;
    }
    public void Show(DropShakeNumberInfo info, int time, long id, int total)
    {
        this.info = info;
        GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(info.defineId);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), (s) =>
        {
            quality.sprite = s;
        }, true);
        ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (s) =>
        {
            icon.sprite = s;
        }, true);
        name.text = def.m_name;
        // A career of 0 marks an item not tied to a career, which hides the job marker and uses
        // the other label text.
        jobItem.SetActive(def.m_career != 0);
        if (!jobItem.activeSelf)
        {
            label.text = Helper.GetLanguage(50010243);
        }
        else
        {
            label.text = Helper.GetLanguage(50010244);
            // The career icon name gets the suffix "02" before lookup in icons; a missing name
            // leaves the sprite null.
            job.sprite = GetSprite(GameDefine.GetCareerIconName((Career_Type)def.m_career) + "02");
        }
        // This compares the drop's job field with the player's career, not with the item's
        // m_career.
        bool isNeed = info.job == (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
        greedy_Or_Demand.transform.GetChild(0).GetComponent<Text>().text = isNeed ? Helper.GetLanguage(50020037) : Helper.GetLanguage(50020038);
        // The countdown only updates the give-up label; reaching zero sends no choice and keeps
        // the row shown.
        StartCoroutine(CountDown(time));
        // Each call assigns OnClick, replacing the handler from any earlier Show on this row.
        if (isNeed)
        {
            UIEventListener.Get(greedy_Or_Demand).OnClick = (go) =>
            {
                DropShakeNumber op = new DropShakeNumber();
                op.itemId = info.itemId;
                op.isNeed = 2;
                Debug.Log(string.Format("{0}{1}了{2},isNeed={3}", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name, Helper.GetLanguage(50020037), def.m_name, 2));
                // The operation is queued under the drop id together with the total passed to
                // Show.
                DropItemManager.Instance.AddDropItemOperation(id, total, op);
                gameObject.SetActive(false);
                GameEventManager.Instance.OnEvent(GameEventEnum.UpdateAreaDropItem);
            };
        }
        else
        {
            UIEventListener.Get(greedy_Or_Demand).OnClick = (go) =>
            {
                DropShakeNumber op = new DropShakeNumber();
                op.itemId = info.itemId;
                op.isNeed = 1;
                Debug.Log(string.Format("{0}{1}了{2},isNeed={3}", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name, Helper.GetLanguage(50020038), def.m_name, 1));
                DropItemManager.Instance.AddDropItemOperation(id, total, op);
                gameObject.SetActive(false);
                GameEventManager.Instance.OnEvent(GameEventEnum.UpdateAreaDropItem);
            };
        }
        UIEventListener.Get(giveUp).OnClick = (go) =>
        {
            DropShakeNumber op = new DropShakeNumber();
            op.itemId = info.itemId;
            op.isNeed = 0;
            DropItemManager.Instance.AddDropItemOperation(id, total, op);
            gameObject.SetActive(false);
            GameEventManager.Instance.OnEvent(GameEventEnum.UpdateAreaDropItem);
            Debug.Log(string.Format("{0}{1}了{2},isNeed={3}", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name, Helper.GetLanguage(50020039), def.m_name, 0));
        };
    }
    IEnumerator CountDown(int seconds)
    {
        // Seconds are shown as two digits, so 7 reads "(07)"; the loop exits after showing 1,
        // leaving "(01)" on the label.
        while (seconds > 0)
        {
            giveUp.transform.GetChild(0).GetComponent<Text>().text = string.Format(Helper.GetLanguage(50020039) + "({0:00})", seconds);
            yield return new WaitForSeconds(1f);
            seconds--;
        }
    }
    /// <summary>
    /// Linear search by exact sprite name; returns null when none matches.
    /// </summary>
    private Sprite GetSprite(string iconName)
    {
        foreach (Sprite item in icons)
        {
            if (item.name == iconName)
            {
                return item;
            }
        }
        return null;
    }
}
