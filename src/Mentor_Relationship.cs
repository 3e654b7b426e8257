/*
 * A confirmation panel for a master–apprentice pairing notice. Show stores the notice, hides every
 * sibling panel and activates this one. OnEnable then fills both player cards and, on the side
 * that is not the master, starts a 20-second auto-decline. Submit sends acceptance and Close sends
 * refusal, both with MentorManager's isMentor flag. The panel itself closes only when the
 * Mentor_Close event arrives. OnDisable cancels the countdown, drops the event and shows Root
 * again.
 */
using UnityEngine;
using System.Collections;
using UI;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using UnityEngine.UI;

public class Mentor_Relationship : MonoBehaviour {

    /// <summary>
    /// Notice set by Show; it must be assigned before activation because OnEnable reads it through
    /// UpdatePanel.
    /// </summary>
    MentorgApprenticeNoticeRespons data;
    GameObject root, close, mentorActive, submit;
    Mentor self, target;
    Text tag, desc1, desc, evaluate, title;
    Transform selfObj, targetObj;
    /// <summary>
    /// True when the local player is the master in the notice; it decides button state, labels and
    /// whether the countdown runs.
    /// </summary>
    bool isMaster;
	// Use this for initialization
	void Awake () {
        root = UITools.RecursionSearch(transform.parent.parent, "Root").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        submit = UITools.RecursionSearch(transform, "Submit").gameObject;
        mentorActive = UITools.RecursionSearch(transform, "MentorActive").gameObject;
        tag = UITools.RecursionSearch(transform, "Tag").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        desc1 = UITools.RecursionSearch(transform, "Bg").Find("Text").GetComponent<Text>();
        evaluate = UITools.RecursionSearch(transform, "Evaluate").GetComponent<Text>();
        title = UITools.RecursionSearch(transform, "Relationship_Title").GetComponent<Text>();
        selfObj = UITools.RecursionSearch(transform, "Self");
        targetObj = UITools.RecursionSearch(transform, "Target");
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(submit).OnClick = OnClickSubmit;
    }

    private void OnClickSubmit(GameObject obj)
    {
        // The button is interactable only on the non-master side (set in UpdatePanel), so clicks
        // from the master side send nothing.
        if (!submit.GetComponent<Button>().interactable)
        {
            return;
        }
        Util.BaseManager<MentorManager>.Instance.SendMentorgConfirmApprenticeRequest(true, Util.BaseManager<MentorManager>.Instance.isMentor);
    }

    void OnClickClose(GameObject obj)
    {
        Util.BaseManager<MentorManager>.Instance.SendMentorgConfirmApprenticeRequest(false, Util.BaseManager<MentorManager>.Instance.isMentor);
    }

    void Close()
    {
        // Runs on the Mentor_Close event; it hides the friend panel as well as this one.
        UIManager.Instance.HideUI("ui_friend_panel");
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Mentor_Close, Close);
        UIManager.Instance.HideUI("ui_currency_panel");
        root.SetActive(false);
        UpdatePanel();
        // Only the side that can answer gets the timeout.
        if (!isMaster)
        {
            StartCoroutine(Countdown());
        }
    }

    IEnumerator Countdown()
    {
        // If there is no answer within 20 seconds, it declines as if Close had been clicked;
        // StopAllCoroutines in OnDisable cancels this when the panel hides first.
        yield return new WaitForSeconds(20f);
        OnClickClose(close);
    }

    void UpdatePanel()
    {
        // self becomes the local player's record and target the other player's, whichever role
        // each holds.
        isMaster = CheckIsMentor(ref self, ref target);
        bool isMentor = Util.BaseManager<MentorManager>.instance.isMentor;
        // When isMentor is false, the MentorActive block and the end time and evaluation texts are
        // shown.
        mentorActive.SetActive(!isMentor);
        if (!isMentor)
        {
            desc.gameObject.SetActive(data.isShowEndTime);
            desc.text = string.Format(Helper.GetLanguage(1370015), SingleInstance<GlobalDefManager>.instance.GetDataByID(81).m_value);
            // The evaluation text id is an offset from 1370037; for example, GetEvaluate returning
            // 2 selects id 1370039.
            evaluate.text = Helper.GetLanguage(1370037 + Util.BaseManager<MentorManager>.Instance.GetEvaluate(data.evaluate));
        }
        desc1.text = isMentor ? Helper.GetLanguage(1370049) : Helper.GetLanguage(1370050);
        tag.text = isMentor ? Helper.GetLanguage(50010382) : Helper.GetLanguage(50010383) ;
        title.text = self.pname + "-" + target.pname;
        string head = UIHelper.GetCircularHeadIconName((Career_Type)self.job, (Sex_Type)self.sex);
        // Sprites load asynchronously, so the head icon is set whenever the callback runs,
        // possibly after the rest of the panel.
        ResourceManager.Instance.LoadSpriteAsset(head, delegate(Sprite s) {
            UITools.RecursionSearch(selfObj, "HeadIcon").GetComponent<Image>().sprite = s;
        });
        UITools.RecursionSearch(selfObj, "Name").GetComponent<Text>().text = self.pname;
        // The two State labels are always opposite: the master side gets 50010384 and the other
        // side gets 50010385.
        UITools.RecursionSearch(selfObj, "State").GetComponent<Text>().text = isMaster ? Helper.GetLanguage(50010384) : Helper.GetLanguage(50010385);
        head = UIHelper.GetCircularHeadIconName((Career_Type)target.job, (Sex_Type)target.sex);
        ResourceManager.Instance.LoadSpriteAsset(head, delegate (Sprite s) {
            UITools.RecursionSearch(targetObj, "HeadIcon").GetComponent<Image>().sprite = s;
        });
        UITools.RecursionSearch(targetObj, "Name").GetComponent<Text>().text = target.pname;
        UITools.RecursionSearch(targetObj, "State").GetComponent<Text>().text = !isMaster ? Helper.GetLanguage(50010384) : Helper.GetLanguage(50010385);
        // For the master the button is disabled with white text; for the other side it is enabled
        // with brown text.
        submit.GetComponent<Button>().interactable = !isMaster;
        submit.GetComponentInChildren<Text>().text = isMentor ? Helper.GetLanguage(50010386) : Helper.GetLanguage(50010387);
        submit.GetComponentInChildren<Text>().color = isMaster ? Color.white : new Color(0.38f, 0.27f, 0.18f);
    }

    bool CheckIsMentor(ref Mentor self, ref Mentor target)
    {
        // Role is decided by comparing the master's pid with the local character's id; any
        // mismatch treats the local player as apprentice.
        if (data.master.pid == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
        {
            self = data.master;
            target = data.apprentice;
            return true;
        }
        else
        {
            self = data.apprentice;
            target = data.master;
            return false;
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Mentor_Close, Close);
        root.SetActive(true);
    }

    public void Show(MentorgApprenticeNoticeRespons msg)
    {
        this.data = msg;
        // Every sibling, including this panel, is deactivated first, so reactivating this one
        // always runs OnEnable again.
        foreach (Transform item in transform.parent)
        {
            item.gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
    }
}
