/*
 * Panel for the operate activity with smallType 28. On enable it subscribes to single-activity
 * updates, reads the current activity from VipManager and refreshes. Refresh shows the first
 * detail's banner_info as the description and binds one ShareFriendPlayWithRow per detail under
 * mContent. It reuses existing children by index and clones mDayItem1 for extra ones. The explain
 * button opens ui_explain_panel with language text 1, and the share button opens
 * ui_share_game_panel.
 */
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class ShareFriendPlayWithGame:MonoBehaviour {

    [SerializeField]Text mDescribe;
    [SerializeField]Button mBtnExplain;
    [SerializeField]Text mTime;
    [SerializeField]GameObject mContent;
    [SerializeField] ShareFriendPlayWithRow mDayItem1;//每日奖励第一个物品
    [SerializeField]Button mBtnShare;

    /// <summary>
    /// Activity currently shown; when VipManager returns null, Refresh only clears mTime.
    /// </summary>
    OperateActivity activityData;
    /// <summary>
    /// OnActivity accepts only updates with this smallType; Awake sets the same value again.
    /// </summary>
    int currentSmallType = 28;
    public void InitUI(){
        this.mBtnExplain.onClick.AddListener(delegate ()
        {
            this.OnClickBtnExplain(this.mBtnExplain);
        });
        this.mBtnShare.onClick.AddListener(delegate ()
        {
            this.OnClickBtnShare(this.mBtnShare);
        });

    }

    private void Awake()
    {
        this.InitUI();
        currentSmallType = 28;
    }
    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a hidden panel stops reacting to updates.
        GameEventManager.instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, this.OnActivity);
        activityData = VipManager.Instance.GetOperateActivityByType(currentSmallType);
        Refresh();
    }
    void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, this.OnActivity);

    }
    /// <summary>
    /// Updates for other activity types are ignored.
    /// </summary>
    void OnActivity(ProtoMessage.OperateActivity operateActivity)
    {
        if (operateActivity.smallType == currentSmallType)
        {
            activityData = operateActivity;
            Refresh();
        }
    }
    public void Update()
    {
    }
    public void Refresh() {
        if(activityData == null) {
            mTime.text = string.Empty;
            return;
        }

        int oneDayItemIndex = 0;
        int aggregateAwardIndex = 0;
        // Taken before the loop; clones created inside it are appended last, so GetChild(index)
        // keeps matching the detail index.
        int countAggregateAwardItems = mContent.transform.childCount;

        ProtoMessage.OperateActivityDetail awardOneData = null;
        GameObject awardOneItem = null;

        // aggregateAwardIndex ends up equal to the list count, e.g. 4 details give 4 rows; an
        // empty list gives none.
        if (activityData.activityList.Count > aggregateAwardIndex)
        {
            aggregateAwardIndex = activityData.activityList.Count;
        }

        // Reads element 0 for the description, or clears it when activityList is empty.
        ProtoMessage.OperateActivityDetail cur = activityData.activityList.Count > 0 ? activityData.activityList[0] : null;
        mDescribe.text = cur != null ? cur.banner_info : string.Empty;
        mTime.text = string.Empty;

        for (int aggregate = 0; aggregate < aggregateAwardIndex; aggregate++)
        {
            // oneDayItemIndex moves in step with aggregate, so row n reuses child n when it
            // exists.
            if (oneDayItemIndex < countAggregateAwardItems)
            {
                awardOneItem = mContent.transform.GetChild(oneDayItemIndex).gameObject;
            }
            else
            {
                awardOneItem = GameObject.Instantiate(mDayItem1.gameObject);
                awardOneItem.transform.SetParent(mContent.transform);
                awardOneItem.transform.localScale = Vector3.one;
            }

            // Null details hide their row; children past the list count are not visited and keep
            // their previous state.
            if (activityData == null || aggregate >= activityData.activityList.Count)
            {
                awardOneItem.SetActive(false);
            }
            else
            {
                awardOneData = activityData.activityList[aggregate];
                if (awardOneData == null)
                {
                    awardOneItem.SetActive(false);
                }
                else
                {
                    // Every child of mContent must carry a ShareFriendPlayWithRow, since the
                    // component is used without a null check.
                    ShareFriendPlayWithRow awardOneComponent = awardOneItem.GetComponent<ShareFriendPlayWithRow>();
                    awardOneComponent.Refresh(awardOneData);
                    awardOneItem.SetActive(true);
                }
            }
            oneDayItemIndex++;
        }


    }
    void OnClickBtnExplain(Button go) {
        
        string content = Util.Helper.GetLanguage(1);
        UIManager.Instance.ShowUI("ui_explain_panel", content);
    }
    void OnClickBtnShare(Button go) {
        UIManager.Instance.ShowUI("ui_share_game_panel");
    
    }
}
