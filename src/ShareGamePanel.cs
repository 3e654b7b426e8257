/*
 * Share-game activity panel for smallType 32. It listens for both single-activity and full-list
 * updates, storing the activity and calling Refresh. Refresh first fills the daily reward row and
 * the share or claimed state from detail 0. It then loads the activity definition into the static
 * def for the description, and binds each later detail to a ShareGameDayItem under
 * mAggregateAward. ShareGameDayItem reads def when claiming, so Refresh must run before a claim.
 */
using UIFrameWork;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;

public class ShareGamePanel:MonoBehaviour {

    [SerializeField]Text mDescribe;
    [SerializeField] GameObject mDayShareAward;//每日分享奖励
    [SerializeField] ShareGameOneDayItem mDayFirstItem;//每日奖励第一个物品
    [SerializeField]
    GameObject mAggregateAward;
    [SerializeField]
    ShareGameDayItem mDayItem1;//累计分享奖励物品
    [SerializeField]
    Button mBtnExplain;
    [SerializeField]
    Text mTime;
    [SerializeField]
    Button mBtnShare;
    [SerializeField]Image mImageLingqu;        //已领取

    OperateActivity activityData;

   /// <summary>
   /// Static, so shared by every instance; Refresh fills it from the first definition whose m_type
   /// matches and does not look it up again once set.
   /// </summary>
   public static OperateActivityDef def ;

    /// <summary>
    /// Used to filter OnActivity updates and to pick both the activity and the definition to show.
    /// </summary>
    int currentSmallType = 32;

    public void InitUI(){
        this.mBtnExplain.onClick.AddListener(delegate ()
        {
            //点击规则
        });
        this.mBtnShare.onClick.AddListener(delegate ()
        {
            this.OnClickBtnShare(this.mBtnShare);
        });

    }

    private void Awake()
    {
        this.InitUI();
        this.currentSmallType = 32;
        // Both templates are hidden so they do not show as items themselves; bound clones are
        // activated later.
        mDayItem1.gameObject.SetActive(false);
        mDayFirstItem.gameObject.SetActive(false);
        // The daily template is moved to its grandparent, so it no longer counts among its old
        // parent's children when cells are reused by index.
        this.mDayFirstItem.transform.SetParent(this.mDayFirstItem.transform.parent.parent);
    }
    void OnEnable()
    {

        GameEventManager.instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, this.OnActivity);
        // The full-list event re-reads the activity from VipManager, while the single-update event
        // carries the activity itself.
        GameEventManager.instance.AddEvent(GameEventEnum.OperateActivity_List, this.OnActivityUpate);
        this.activityData = VipManager.Instance.GetOperateActivityByType(currentSmallType);
        this.Refresh();
    }
    void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, this.OnActivity);
        GameEventManager.instance.RemoveEvent(GameEventEnum.OperateActivity_List, this.OnActivityUpate);
    }
    void OnActivityUpate() {
        this.activityData = VipManager.Instance.GetOperateActivityByType(currentSmallType);
        this.Refresh();
    }
    void OnActivity(ProtoMessage.OperateActivity operateActivity)
    {
        if (operateActivity.smallType == currentSmallType)
        {
            this.activityData = operateActivity;
            this.Refresh();
        }
    }
    public void Refresh() {
        if(activityData == null) {
            mTime.text = string.Empty;
            return;
        }
        // RefreshDayShareAward reads activityList[0] without a count check, so the list must be
        // non-empty.
        RefreshDayShareAward();
        mDescribe.text = string.Empty;
        mTime.text = string.Empty;
        // The first definition with a matching m_type wins; if none matches, the description stays
        // empty.
        if (def == null)
        {
            foreach (var obj in OperateActivityDefManager.Instance.data)
            {
                if (obj.Value.m_type == currentSmallType)
                {
                    def = obj.Value;
                    break;
                }

            }
        }
        if (def != null)
        {
            string content = null;
            // Literal backslash-n sequences in the definition text become line breaks.
            content = def.m_banner_info.Replace("\\n", "\n");
            mDescribe.text = content;
        }


        //刷新分享奖励
        //动态创建n行用于显示

        List<OperateActivityDetail> aggregateAwardMsg = new List<OperateActivityDetail>();//累计分享好友数奖励数据
        // Index 0 holds the daily share reward, so cumulative rows start at index 1; e.g. 5
        // details give 4 rows.
        for (int i = 1; i < activityData.activityList.Count; i++)
        {
            aggregateAwardMsg.Add(activityData.activityList[i]);
        }

        int aggregateAwardCount = 0;

        
        int countChild = mAggregateAward.transform.childCount;

        OperateActivityDetail shareGameAwardData = null;
       
        GameObject aggregateItem = null;

        if (aggregateAwardMsg.Count > aggregateAwardCount)
        {
            aggregateAwardCount = aggregateAwardMsg.Count;
        }

        // Row n reuses child n when it exists and otherwise clones mDayItem1; children past the
        // count are not visited and keep their previous state.
        for (int aggregateAward = 0; aggregateAward < aggregateAwardCount; aggregateAward++)
        {
            if (aggregateAward < countChild)
            {
                aggregateItem = mAggregateAward.transform.GetChild(aggregateAward).gameObject;
            }
            else
            {
                aggregateItem = GameObject.Instantiate(mDayItem1.gameObject);
                aggregateItem.transform.SetParent(mAggregateAward.transform);
                aggregateItem.transform.localScale = Vector3.one;
            }
            if (aggregateAwardMsg == null || aggregateAward >= aggregateAwardMsg.Count)
            {
                aggregateItem.SetActive(false);
            }
            else
            {
                shareGameAwardData   = aggregateAwardMsg[aggregateAward];
                ShareGameDayItem aggregateShareItem = aggregateItem.GetComponent<ShareGameDayItem>();
                aggregateShareItem.Refresh(shareGameAwardData);
            }
            // Each visited row is activated after binding.
            aggregateItem.gameObject.SetActive(true);
        }
    }

    public void RefreshDayShareAward()
    {
        int leijiDay = 0;
        string DayShareReward = string.Empty;
        // Detail 0 holds the daily reward as "count:rewards"; a value without ':' is logged and
        // returns before any cell or button is updated.
        OperateActivityDetail DayShareRewardInfo = activityData.activityList[0];
        string[] records = DayShareRewardInfo.value.Split(':');
        int.TryParse(records[0], out leijiDay);
        if (records.Length < 2)
        {
            Debug.Log("游戏分享第一行奖励配置错误: " + DayShareRewardInfo.value);
            return;
        }
        DayShareReward = records[1];

        //第1行道具展示
        string[] rewards = DayShareReward.Split(';');

        int countChild = mDayShareAward.transform.childCount;

        GameObject goItem = null;
        // Each ';' entry needs three ',' fields, and only the item id and amount are passed on;
        // cells past the entry count are not hidden.
        for (int i = 0; i < rewards.Length; i++)
        {
            int oneDayItemIndex = 0, oneDayGoodId = 0, oneDayNum = 0;
            string[] cur = rewards[i].Split(',');
            int.TryParse(cur[0], out oneDayItemIndex);
            int.TryParse(cur[1], out oneDayGoodId);
            int.TryParse(cur[2], out oneDayNum);
            if (i >= countChild)
            {
                goItem = GameObject.Instantiate(mDayFirstItem).gameObject;

                goItem.transform.SetParent(mDayShareAward.gameObject.transform);
                goItem.transform.localScale = Vector3.one;
            }
            else
            {
                goItem = mDayShareAward.transform.GetChild(i).gameObject;
            }
            goItem.gameObject.SetActive(true);
            ShareGameOneDayItem awardOneDayItem = goItem.GetComponent<ShareGameOneDayItem>();
            awardOneDayItem.Refresh(oneDayGoodId, oneDayNum);

        }

        // The share button ends up visible for every status; statuses 2 and 3 also show
        // mImageLingqu.
        mBtnShare.gameObject.SetActive(true);
        mImageLingqu.gameObject.SetActive(false);

        if (DayShareRewardInfo.status == 1)
        {
            mBtnShare.gameObject.SetActive(true);

        }
        if (DayShareRewardInfo.status == 2)
        {
            mImageLingqu.gameObject.SetActive(true);   //已领取

        }
        if (DayShareRewardInfo.status == 3)
        {
            mImageLingqu.gameObject.SetActive(true);   //已领取

        }
    }
    
    void OnClickBtnShare(Button go) {
        // In the Windows editor a ReqShare message is also sent directly; on every platform the
        // share panel is then opened.
        if(Application.platform == RuntimePlatform.WindowsEditor)

        {
            ReqShareMessage request = new ReqShareMessage();
            request.msgID = ProtoMessage.MID.ReqShare;
            TCPConnection.instance.Send(ProtoMessage.MID.ReqShare, request);
            Debug.Log("发送请求");
            
        }
        UIManager.Instance.ShowUI("ui_share_game_panel");

    }
}
