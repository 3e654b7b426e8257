/*
 * Prompt shown for a gatherable resource, displaying the reward icon, quality frame, item name and
 * action verb. A click on Start checks the conditions and then hands off to the sibling
 * CollectionProgress. The check rejects a non-ground mount state and too little VIT, each with a
 * move tip. DY starts at once, while other types first ask CollectionManager.FindCollect and start
 * in its callback, with DL also calling AIRecoverNone. The Show_LifePlate event toggles visibility
 * through alpha for the whole lifetime of the object.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using AI;
using Util.Resources;
using Game;

public class CollectionTips : MonoBehaviour
{
    private Image title;
    private Image quality;
    private Image icon;
    private Text name;
    private GameObject start;

    private CollectionManager.CollectionData data;

    private CollectionProgress collectionProgress;

    /// <summary>
    /// Title sprites, picked by matching their name against the second verb from GetSecondaryTitle.
    /// </summary>
    public Sprite[] icons;

    private CanvasGroup cg;
    void Awake()
    {
        title = UITools.RecursionSearch(transform, "Title").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        start = UITools.RecursionSearch(transform, "Start").gameObject;
        // The progress component is searched under the parent transform, so it sits beside this
        // prompt rather than inside it.
        collectionProgress = UITools.RecursionSearch(transform.parent, "CollectionProgress").GetComponent<CollectionProgress>();
        cg = GetComponent<CanvasGroup>();
    }

    void Start()
    {
        UIEventListener.Get(start).OnClick = OnClickStartCollect;
        // Subscribed in Start and removed only in OnDestroy, so the alpha toggle stays registered
        // while the object is inactive.
        SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.Show_LifePlate, OnShow);
    }

    void OnDestroy()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.Show_LifePlate, OnShow);
    }

    void OnShow(bool isShow)
    {
        // The flag is inverted: true hides the prompt and false shows it.
        cg.alpha = isShow ? 0 : 1;
    }

    private void OnClickStartCollect(GameObject obj)
    {
        if (MainCharacterMountHelper.instance.CurrentFlyState != (int)CharacterMountStateType.Ground_State)
        {
            GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010240));
            return;
        }
        // Only the amount part of m_consume_power is used here, and it is always compared against
        // VIT whatever the type part says.
        if (CurrencyManager.instance.GetCurrencyByType(Currency_Type.VIT) < int.Parse(data.def.m_consume_power.Split(',')[1]))
        {
            GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010241));
            return;
        }
        // DY skips FindCollect and starts gathering on the spot.
        if (data.def.m_type == (int)SecondaryManager.Type.DY)
        {
            MonoSingleInstanceDontDestroy<CollectionManager>.instance.SendStart(data.def.m_id);
            collectionProgress.gameObject.SetActive(true);
            collectionProgress.Show(data);
            gameObject.SetActive(false);
            return;
        }
        // For other types the start, progress display and hiding wait for FindCollect's callback;
        // the third argument is null.
        MonoSingleInstanceDontDestroy<CollectionManager>.instance.FindCollect(data.def, () =>
        {
            if (data.def.m_type == (int)SecondaryManager.Type.DL)
            {
                MainCharacterAIHelper.instance.AIRecoverNone(0);
            }
            MonoSingleInstanceDontDestroy<CollectionManager>.instance.SendStart(data.def.m_id);
            collectionProgress.gameObject.SetActive(true);
            collectionProgress.Show(data);
            gameObject.SetActive(false);
        }, null);
    }

    public void Show(CollectionManager.CollectionData data)
    {
        // While a gathering runs the prompt hides itself and keeps its previous data instead of
        // taking the new data.
        if (MonoSingleInstanceDontDestroy<CollectionManager>.instance.State == CollectionManager._State.Working)
        {
            gameObject.SetActive(false);
            return;
        }
        this.data = data;
        string verb;
        string verb2;
        SingleInstance<StringMananger>.instance.GetSecondaryTitle(data.def.m_type, out verb, out verb2);
        title.sprite = GetIcon(verb2);
        // The reward item comes from m_reward through CollectionManager and supplies the icon,
        // quality and name.
        GoodsDef item = MonoSingleInstanceDontDestroy<CollectionManager>.instance.GetItem(data.def.m_reward);
        ResourceManager.Instance.LoadSpriteAsset(item.m_icon, (s) =>
        {
            icon.sprite = s;
        }, true);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_quality), (s) =>
        {
            quality.sprite = s;
        }, true);
        name.text = item.m_name;
        // The first child of the start button holds its label.
        start.transform.GetChild(0).GetComponent<Text>().text = verb;
    }
    /// <summary>
    /// Linear search by exact sprite name; returns null when no sprite matches.
    /// </summary>
    private Sprite GetIcon(string name)
    {
        foreach (var item in icons)
        {
            if (item.name == name)
            {
                return item;
            }
        }
        return null;
    }
}
