/*
 * Routes mentor server responses to the start, select and information subpanels, and shows a
 * relationship notice through a static entry point. Awake stores the instance that
 * ShowRelationship uses, so that call needs Awake to have run. While enabled, the panel requests
 * mentor data and listens for Mentor events, unless a relationship notice is being shown.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using UIFrameWork;

public class UIMentorPanel : MonoBehaviour

{
    private Mentor_Start startPanel;
    private Mentor_Select selectPanel;
    private Mentor_Infomation infomation;
    private Mentor_Relationship relationship;

    private static UIMentorPanel instance;

    /// <summary>
    /// Set by ShowRelationship so that OnEnable skips the request and subscription; OnDisable
    /// clears it.
    /// </summary>
    private static bool isShowRelationship;

    private void Awake()
    {
        instance = this;

        startPanel = UITools.RecursionSearch(transform, "StartPanel").GetComponent<Mentor_Start>();
        selectPanel = UITools.RecursionSearch(transform, "SelectPanel").GetComponent<Mentor_Select>();
        infomation = UITools.RecursionSearch(transform, "InfomationPanel").GetComponent<Mentor_Infomation>();
        relationship = UITools.RecursionSearch(transform, "Relationship").GetComponent<Mentor_Relationship>();

        // Gives the loading indicator to MentorManager to show or hide.
        BaseManager<MentorManager>.Instance.waitLoading = UITools.RecursionSearch(transform, "WaitLoading").gameObject;

        startPanel.gameObject.SetActive(true);

    }


    private void OnEnable()
    {
        if(isShowRelationship){
            return;
        }
        BaseManager<MentorManager>.Instance.SendMentorRequest();

        GameEventManager.instance.AddEvent<MentorgRespons>(GameEventEnum.Mentor, OnEntryMentor);
    }

    private void OnDisable()
    {
        isShowRelationship = false;
        GameEventManager.instance.RemoveEvent<MentorgRespons>(GameEventEnum.Mentor, OnEntryMentor);
    }

    private void OnEntryMentor(MentorgRespons obj)
    {
        // Types 1, 4 and 7 go to the start panel, 2 and 5 go to selection, and 3 and 6 go to
        // information; other types are ignored.
        if(obj.type == 1  || obj.type ==4 || obj.type == 7){
            infomation.gameObject.SetActive(false);
            startPanel.Show(obj.type);
        }else if(obj.type == 2  || obj.type == 5 ){
            selectPanel.Show(obj.type);
        }else if(obj.type == 3 || obj.type == 6 ){
            startPanel.gameObject.SetActive(false);
            infomation.Show(obj.type);
        }
    }

    #region 结缘公告
    public static void ShowRelationship(MentorgApprenticeNoticeRespons msg){
        UIManager.Instance.HideAllActivePanel();
        // Set before ShowUI, so an OnEnable run during that call returns early.
        isShowRelationship = true;
        UIManager.Instance.ShowUI("ui_friend_panel", 4);
        instance.relationship.Show(msg);
    }
    #endregion

}
