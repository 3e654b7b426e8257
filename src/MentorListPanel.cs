/*
 * Drives the two-tab mentor list screen: rows built from MentorManager.mentorList, a detail view,
 * a motto editor and a throttled refresh button. Show sets type and enables the panel. OnEnable
 * subscribes to UpdateMentorList and switches on the tab matching type. Tab clicks and refreshes
 * send an update request for key tabIndex+1. When UpdateMentorList fires, UpdatePanel rebuilds the
 * rows and clicks the first one so the detail view follows the list.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using AI;

/// 徒弟列表面板
public class MentorListPanel : MonoBehaviour
{
    /// <summary> 0师父 1徒弟 </summary>
    private int type;
    /// <summary> 下标从0开始 </summary>
    private int tabIndex;
    private Transform tab;
    private UnityEngine.UI.ScrollRect scroll;
    private GameObject message;
    private GameObject _switch;
    private GameObject entry;
    private Transform empty;
    
    private Coroutine switchList;
    private MentorMessageEditor messageEditor;
    private GameObject selectView;
    private GameObject startPanel;
    private GameObject back;
    private Text manifestoType;

    private float totalTime = 0f;
    private float time = 0f;
    
    /// <summary>
    /// Maps the panel type to the value given to rows and the editor: type 1 gives 2, and any other
    /// type gives 1.
    /// </summary>
    private int MentorType{get { return type == 1 ? 2 : 1; }}

    public void Show(int type)
    {
        // type is set before activation because OnEnable reads it to pick the starting tab.
        this.type = type;
        gameObject.SetActive(true);
    }

    private void Awake()
    {
        tab = UITools.RecursionSearch(transform, "Tab");
        empty = UITools.RecursionSearch(transform, "Empty");
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<UnityEngine.UI.ScrollRect>();
        message = UITools.RecursionSearch(transform, "Message").gameObject;
        _switch= UITools.RecursionSearch(transform, "Switch").gameObject;
        selectView = UITools.RecursionSearch(transform, "SelectView").gameObject;
        // StartPanel and Back are searched under the parent, not inside this panel.
        startPanel = UITools.RecursionSearch(transform.parent, "StartPanel").gameObject;
        back = UITools.RecursionSearch(transform.parent, "Back").gameObject;
        entry = UITools.RecursionSearch(transform, "Entry").gameObject;
        manifestoType = UITools.RecursionSearch(transform, "manifestoType").gameObject.GetComponent<Text>();
        
        messageEditor = UITools.RecursionSearch(transform, "MessageEditor").gameObject.AddComponent<MentorMessageEditor>();
    }

    private void Start()
    {
        // Config 95 holds the refresh cooldown in seconds, and int.Parse throws if it is not an
        // integer.
        totalTime = int.Parse(SingleInstance<GlobalDefManager>.Instance.GetDataByID(95).m_value);
        UITools.AddMissComponent<MentorSelectView>(selectView);
        UIEventListener.Get(message).OnClick = OnClickMessage;
        UIEventListener.Get(_switch).OnClick = OnClickSwitch;
        UIEventListener.Get(entry).OnClick = OnClickEntry;
        UIEventListener.Get(back).OnClick = OnClickBack;
    }

    private void OnClickBack(GameObject obj)
    {
        gameObject.SetActive(false);
        startPanel.SetActive(true);
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.UpdateMentorList, UpdatePanel);
        foreach (Transform t in tab)
        {
            UIEventListener.ToggleListener(t.gameObject,OnClickToggle);
            t.GetComponent<ButtonText>().ToggleText(t.GetComponentInChildren<Text>());
        }
        
        // With type 1, tab child 0 is switched on and child 1 off; with any other type it is the
        // reverse.
        tab.GetChild(type == 1?0:1).GetComponent<Toggle>().isOn = true;
        tab.GetChild(type == 1?1:0).GetComponent<Toggle>().isOn = false;
    }

    private void OnDisable()
    {
        // Deactivating the GameObject stops its coroutines, so the handle is cleared to let the
        // switch start a new countdown after reopening.
        switchList = null;
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.UpdateMentorList, UpdatePanel);
    }

    private void OnClickEntry(GameObject obj)
    {
        int npcID = 902006;
        // The callback looks up NPC config id 902006 and opens the tip panel only when that NPC is
        // found. This panel and the friend panel are hidden right after FindNpc is called.
        BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3f, () =>
        {
            SingleInstance<GameGlobalData>.instance.SelectCharacter =BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
            if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
            {
                UIManager.Instance.ShowUI("ui_npc_tip_panel");
            }
        });
        gameObject.SetActive(false);
        UIManager.Instance.HideUI("ui_friend_panel", false);
    }

    private void OnClickSwitch(GameObject obj)
    {
        // While a countdown runs, the request is refused and a tip shows the seconds left. With
        // totalTime 10 and time 3.7, (int)time is 3, so 7 is shown.
        if (switchList != null)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, 
                string.Format(Helper.GetLanguage(1370017), totalTime-(int)time));
            return;
        }
        switchList = StartCoroutine(Countdown());
        
        // tabIndex is 0-based while the manager keys lists by 1 and 2, hence the +1. The refresh
        // flag is set here, unlike the plain tab request in OnClickToggle.
        BaseManager<MentorManager>.Instance.SendMentorgUpdateREQ(this.tabIndex+1, true);
    }

    IEnumerator Countdown()
    {
        // time grows by the fixed step on each physics update until it reaches totalTime. It is
        // then reset and the handle cleared, so the switch works again.
        while (time < totalTime)
        {
            time += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }

        time = 0f;
        switchList = null;
    }
    

    private void OnClickMessage(GameObject obj)
    {
        messageEditor.Show(MentorType, message.transform.GetChild(0).GetComponent<Text>().text);
    }

    private void OnClickToggle(GameObject toggle)
    {
        // Hierarchy order defines tabIndex, so the first toggle is 0.
        this.tabIndex = toggle.transform.GetSiblingIndex();
        BaseManager<MentorManager>.Instance.SendMentorgUpdateREQ(this.tabIndex+1);
    }
    
    private void UpdatePanel()
    {
        // item 消失
        foreach (Transform t in scroll.content)
        {
            t.gameObject.SetActive(false);
        }

        // The dictionary indexer needs an entry for key tabIndex+1 to be present.
        List<Mentor> list = BaseManager<MentorManager>.Instance.mentorList[tabIndex + 1];
        if (list == null || list.Count == 0)
        {
            empty.gameObject.SetActive(true);
            // Tab 1 fills the template with 徒弟, and any other tab fills it with 师父.
            UITools.RecursionSearch(empty, "Text").GetComponent<Text>().text = string.Format(Helper.GetLanguage(50010395),
                tabIndex == 1 ? "徒弟" : "师父");
            // A null record with tab -1 tells MentorSelectView to hide its details.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Mentor_Select, (Mentor) null, -1);
        }
        else
        {
            empty.gameObject.SetActive(false);

            int count = 0;
            foreach (Mentor data in list)
            {
                // Rows are reused by position, with count as the child index, and shown again
                // after the hide-all loop above.
                Transform t = UITools.InstantiateChild(count, scroll.content, true);
                
                t.gameObject.SetActive(true);
                UITools.AddMissComponent<MentorItem>(t.gameObject).Show(data, tabIndex+1, MentorType);
                count++;
            }

            for (int i = count; i < scroll.content.childCount; i++)
            {
                scroll.content.GetChild(i).gameObject.SetActive(false);
            }
            
            // Sizes the scroll area for count rows.
            UITools.SetScrollViewArea(scroll, count);
            
            // 手动调用item点击事件
            scroll.content.GetChild(0).GetComponent<MentorItem>().OnClickItem(null);
        }
        
        // 宣言显示为相反
        message.transform.GetChild(0).GetComponent<Text>().text 
            = tabIndex == 1 ? Helper.GetLanguage(50010396) : Helper.GetLanguage(50010397);
        // The entry button label also switches with the tab.
        entry.transform.GetChild(0).GetComponent<Text>().text 
            = tabIndex == 1 ? Helper.GetLanguage(50010398) : Helper.GetLanguage(50010399);
        // Opposite of the message button: tab 1 shows 50010397 where the message shows 50010396,
        // and other tabs show the reverse.
        manifestoType.text = tabIndex == 1 ? Helper.GetLanguage(50010397) : Helper.GetLanguage(50010396);
    }
}
