/*
 * Runs the collection tab of a skill panel. Enabling it names the left-hand tabs after
 * SecondaryManager's entries, selects the first one and sends a LifeskillsCollectRequest.
 * Selecting a tab records the type as currentMakeType and redraws the experience header through
 * UpdateExp. It then either fills the right list with SecondaryOperaItem rows or, for DY, shows a
 * separate view with a GoFishing button. Tab object names double as the type: Init sets them to
 * enum names, and Enum.Parse reads them back wherever the current type is needed.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;
using DG.Tweening;
using Util.Network;
using ProtoMessage;
using Game;
using Util.SingleInstance;

public class Secondary_CollectionPanel : MonoBehaviour
{
    Transform leftView;
    ScrollRect rightView;

    Text totalPower;
    Text consumePower;
    Text consumeDesc;

    Slider slider;

    Text level, levelDesc, levelMaxDesc;
    Text expLabel;
    Text expConsume;
    Text expConsumeDesc;

    /// <summary>
    /// Selected tab object; its name is a SecondaryManager.Type name and its Select child is the
    /// highlight.
    /// </summary>
    GameObject currentTab;

    GameObject levelUp;

    Transform dy_View;
    Transform helpView;

    Image expIcon;
    Image comsumeType;

    GameObject levelActive;
    GameObject maxHide;
    GameObject max;

    AutoRedPointCheck autoRed;

    GameObject help;

    /// <summary>
    /// Type last shown on the right; OnClickHelp uses it to choose the help text.
    /// </summary>
    SecondaryManager.Type type;

    public void Awake()
    {
        autoRed = transform.parent.GetComponent<AutoRedPointCheck>();
        // leftView is the scroll content holding the tab objects, which Init addresses by child
        // index.
        leftView = UITools.RecursionSearch(transform, "Left_View").GetComponent<ScrollRect>().content;
        rightView = UITools.RecursionSearch(transform, "Right_View").GetComponent<ScrollRect>();
        consumePower = UITools.RecursionSearch(transform, "ConsumePower").GetComponent<Text>();
        consumeDesc = UITools.RecursionSearch(transform, "ConsumeDesc").GetComponent<Text>(); 
        totalPower = UITools.RecursionSearch(transform, "TotalPower").GetComponent<Text>();
        slider = UITools.RecursionSearch(transform, "Slider").GetComponent<Slider>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        levelDesc = UITools.RecursionSearch(transform, "LevelDesc").GetComponent<Text>();
        levelMaxDesc = UITools.RecursionSearch(transform, "LevelMaxDesc").GetComponent<Text>();
        expLabel = UITools.RecursionSearch(transform, "ExpLabel").GetComponent<Text>();
        expConsume = UITools.RecursionSearch(transform, "ExpConsume").GetComponent<Text>();
        expConsumeDesc = UITools.RecursionSearch(transform, "ExpConsumeDesc").GetComponent<Text>();

        expIcon = UITools.RecursionSearch(transform, "ExpTypeIcon").GetComponent<Image>();
        comsumeType = UITools.RecursionSearch(transform, "ComsumeType").GetComponent<Image>();

        levelUp = UITools.RecursionSearch(transform, "LevelUp").gameObject;

        dy_View = UITools.RecursionSearch(transform, "DY_View");
        helpView = UITools.RecursionSearch(transform, "HelpView");

        levelActive = UITools.RecursionSearch(transform, "LevelActive").gameObject;
        maxHide = UITools.RecursionSearch(transform, "MaxHide").gameObject;
        max = UITools.RecursionSearch(transform, "Max").gameObject;
        help = UITools.RecursionSearch(transform, "Help").gameObject;
    }

    void Start()
    {
        UIEventListener.Get(help).OnClick = OnClickHelp;
    }

    void OnEnable()
    {
        GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, OnValueChange);
        // Clears the previous highlight and selection so that Init's call to OnClickLeftView for
        // the first tab is not skipped by its same-tab guard.
        if (currentTab != null)
        {
            currentTab.transform.Find("Select").gameObject.SetActive(false);
        }
        currentTab = null;
        Init();
        // Shows the current VIT amount; OnValueChange keeps it in step while enabled.
        totalPower.text = string.Format("{0}", CurrencyManager.Instance.GetCurrencyByType(Currency_Type.VIT));

        consumeDesc.text = Helper.GetLanguage(816001);
        // Parses the type from the selected tab's name at click time, so the request follows
        // whichever tab is selected then.
        UIEventListener.Get(levelUp).OnClick = g =>
        {
            SecondaryManager.Type tType = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), currentTab.name);
            BaseManager<SecondaryManager>.instance.SendLevelUP((int)tType);
        };

        GameEventManager.instance.AddEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnValueChange);
        GameEventManager.instance.RemoveEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
    }

    void OnValueChange()
    {
        totalPower.text = string.Format("{0}", CurrencyManager.Instance.GetCurrencyByType(Currency_Type.VIT));
    }

    /// <summary>
    /// Only entries with a type below 5 that also match the selected tab are drawn; other entries
    /// in the response are ignored.
    /// </summary>
    void OnExpChange(LifeskillsCollectResponse msg)
    {
        SecondaryManager.Type tType = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), currentTab.name);
        foreach (var item in msg.lifeskillsList)
        {
            if (item.type < 5)
            {
                if (item.type == (int)tType)
                {
                    UpdateExp(item);
                }
            }
        }
    }

    /// <summary>
    /// Returns without touching the display when the record or its level definition is missing,
    /// leaving the previous values shown.
    /// </summary>
    void UpdateExp(Lifeskills data)
    {
        if(data == null)
        {
            return;
        }
        LifeskillsDef next = BaseManager<SecondaryManager>.instance.GetLifeSkillDef(data.type, data.level);
        if(next == null)
        {
            return;
        }
        // For example, experience 30 with m_expMax 120 sets the slider to 0.25.
        slider.value = data.experience / (float)next.m_expMax;
        level.text = string.Format("{0}", data.level);
        string name,desce;
        StringMananger.instance.GetSecondaryTitle(data.type, out name,out desce);
        levelDesc.text = name + Helper.GetLanguage(50010452) + ":";
        expLabel.text = string.Format("{0}/{1}", data.experience, next.m_expMax);

        // Only the first id,amount group of m_consume is used here: the amount is shown as text
        // and the id picks the currency icon.
        string[] consumes = next.m_consume.Split(';');
        string[] currencyCost = consumes[0].Split(',');
        expConsumeDesc.text = Helper.GetLanguage(50010288);
        LifeskillsDef maxDef = BaseManager<SecondaryManager>.instance.GetLifeSkillMaxDef(data.type);
        // The LanguageByText content serves as a format string whose {0} receives the highest
        // level's m_level.
        levelMaxDesc.text = string.Format(levelMaxDesc.GetComponent<LanguageByText>().content, maxDef.m_level);
        expConsume.text = currencyCost[1];
        ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(int.Parse(currencyCost[0])), s =>
        {
            comsumeType.sprite = s;
        });

        // The exp icon copies the sprite from the selected tab's Icon child.
        if (currentTab != null)
            expIcon.sprite = currentTab.transform.Find("Icon").GetComponent<Image>().sprite;

        // An m_next_id of 0 means no further level: the level block moves from y 125.6 down to
        // 104.17 and the max marker shows.
        maxHide.SetActive(next.m_next_id != 0);
        levelActive.GetComponent<RectTransform>().anchoredPosition = maxHide.activeSelf ? new Vector2(42.6f, 125.6f) : new Vector2(42.6f, 104.17f);
        max.SetActive(!maxHide.activeSelf);
    }

    /// <summary>
    /// Tabs are matched to datas entries by enumeration order, so leftView needs at least as many
    /// children as datas has entries; the first child is then selected.
    /// </summary>
    void Init()
    {
        int i = 0;
        var datas = BaseManager<SecondaryManager>.Instance.datas;
        foreach (var item in datas)
        {
            string name,desce;
            StringMananger.instance.GetSecondaryTitle((int)item.Key, out name, out desce);
            Transform tab = leftView.GetChild(i);
            tab.name = item.Key.ToString();
            UIEventListener.Get(tab.gameObject).OnClick = OnClickLeftView;
            i++;
        }
        OnClickLeftView(leftView.GetChild(0).gameObject);
        // Sends an empty request after the first tab has been drawn from data SecondaryManager
        // already holds.
        TCPConnection.instance.Send(MID.LifeskillsCollectReq, new LifeskillsCollectRequest() { });
    }

    void OnClickLeftView(GameObject obj)
    {
        // Clicking the tab that is already selected does nothing.
        if (currentTab != null && currentTab == obj)
            return;

        if (currentTab != null)
        {
            currentTab.transform.Find("Select").gameObject.SetActive(false);
        }
        currentTab = obj;
        currentTab.transform.Find("Select").gameObject.SetActive(true);

        // The parsed type is stored on SecondaryManager. The same value then fetches the record
        // drawn by UpdateExp and the list drawn by ShowRightView.
        BaseManager<SecondaryManager>.Instance.currentMakeType = (SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), obj.name);
        Lifeskills skills = BaseManager<SecondaryManager>.Instance.GetExpData((int)BaseManager<SecondaryManager>.Instance.currentMakeType);
        LifeskillsDef lifeSkillDef = BaseManager<SecondaryManager>.instance.GetLifeSkillDef(skills.type,skills.level);
        UpdateExp(skills);
        ShowRightView(BaseManager<SecondaryManager>.Instance.currentMakeType);
        // After each tab change, runs the red-point check of the parent's AutoRedPointCheck with
        // its own type.
        autoRed.OnCheck(autoRed.type);
    }

    void ShowRightView(SecondaryManager.Type type)
    {
        this.type = type;
        // DY swaps the right scroll list for dy_View; every other type fills the list.
        bool showRightView = type != SecondaryManager.Type.DY;
        rightView.gameObject.SetActive(showRightView);
        dy_View.gameObject.SetActive(!showRightView);
        if (showRightView)
        {
            var datas = BaseManager<SecondaryManager>.Instance.GetCollectionDataByType(type);
            int i = 0;
            foreach (var item in datas)
            {
                // Row i is taken from the content by index, activated, and given the item plus the
                // type parsed from the selected tab.
                Transform child = UITools.InstantiateChild(i, rightView.content);
                child.gameObject.SetActive(true);
                child.name = "Item_"+item.m_id;
                child.GetComponent<SecondaryOperaItem>().Show(item, (int)(SecondaryManager.Type)System.Enum.Parse(typeof(SecondaryManager.Type), currentTab.name));
                // Set on every row, so the label ends with the second field of the last item's
                // m_consume_power, e.g. "1,5" gives 5.
                consumePower.text = item.m_consume_power.Split(',')[1]; 
                i++;
            }
            // Rows left over from a longer earlier list are hidden, not destroyed.
            for (int j = i; j < rightView.content.childCount; j++)
            {
                rightView.content.GetChild(j).gameObject.SetActive(false);
            }
            // Sizes the scroll area for the i rows now visible.
            UITools.SetScrollViewArea(rightView, i);
        }
        else
        {
            UIEventListener.Get(dy_View.Find("GoFishing").gameObject).OnClick = OnClickGoFishing;
        }
    }

    void OnClickGoFishing(GameObject obj)
    {
        // Hands off to SecondaryManager, then closes the panel by its UI name.
        BaseManager<SecondaryManager>.Instance.MoveFinshing();
        UIManager.Instance.HideUI("ui_secondary_panel");
    }

    void OnClickHelp(GameObject obj)
    {
        // The id must be set before the view is activated, because Secondary_Help reads languageID
        // in OnEnable; types not listed keep the previous id.
        switch (type)
        {
            case SecondaryManager.Type.CZ:
                helpView.GetComponent<Secondary_Help>().languageID = 817009;
                break;
            case SecondaryManager.Type.DL:
                helpView.GetComponent<Secondary_Help>().languageID = 817008;
                break;
            case SecondaryManager.Type.DY:
                helpView.GetComponent<Secondary_Help>().languageID = 817003;
                break;
            case SecondaryManager.Type.WK:
                helpView.GetComponent<Secondary_Help>().languageID = 817010;
                break;
            default:
                break;
        }
        helpView.gameObject.SetActive(true);
    }

    public void AddTili()
    {
        UIManager.Instance.ShowUI("ui_skill_tips_panel", 2);
    }
}
