/*
 * Shows the rows of the operating activity with small type 31, plus a claim button that bounces
 * while something can be claimed. UpdateUI keeps the last matching activity and asks VipManager
 * for its child activity at index 0 to set the red point and the animation. It then fills the rows
 * by index. The claim button asks VipManager for a claimable detail of that child activity and
 * requests its package, or shows a tip when there is none.
 */
using Game;
using ProtoMessage;
using System.Linq;
using Util;
using Util.Resources;
using Util.SingleInstance;
using DG.Tweening;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

public class DayPlayWithPanel : MonoBehaviour
{
    #region UI

    [SerializeField]
    private GameObject mContent;

    [SerializeField]
    private DayPlayWithRow mDayPlayWithRow;



    #endregion

    #region Data

    private ProtoMessage.OperateActivity activityData;


    #endregion

    private int currentSmallType;

    public Button buttonGet;

    public GameObject redPoint;
    #region UI

    public void InitUI()
    {

    }

    #endregion
    ProtoMessage.OperateActivity childActivity;
    Sequence sequence;
    private void Awake()
    {
        currentSmallType = 31;

        InitUI();
        buttonGet.onClick.AddListener(OnClickGet);
        // Jumps to local (109, -33, 0) with power 5, six jumps over one second, after a 2.5 s
        // delay. It is created paused, and on completion it restarts with its delay, so it repeats
        // until UpdateUI or OnDisable pauses it.
        sequence = buttonGet.transform.DOLocalJump(new Vector3(109, -33, 0), 5, 6, 1).SetDelay(2.5f);
        sequence.OnComplete(() =>
        {
            sequence.Restart(true);
        }).Pause();
        mDayPlayWithRow.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        sequence.Pause();
    }
    void OnClickGet()
    {
        OperateActivityDetail operate = BaseManager<VipManager>.Instance.GetCanGetActivity(childActivity);
        if (operate != null)
        {
            BaseManager<VipManager>.Instance.ReqOperateActivityPackage(operate.modelID);
        }
        else
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010497));
        }
    }
    public void UpdateUI(ProtoMessage.OperateActivity data)
    {
        // Data of another small type is ignored and the previously stored activity is redrawn; if
        // none is stored yet, nothing happens.
        if (data.smallType == currentSmallType)
        {
            activityData = data;
        }
        if (activityData == null)
        {
            return;
        }
        childActivity = BaseManager<VipManager>.Instance.GetChildOperateActivityByType(activityData.smallType, 0);
        bool isShow = BaseManager<VipManager>.instance.GetCanGetActivity(childActivity) == null ? false : true;
        redPoint.gameObject.SetActive(isShow);
        if (isShow)
        {
            sequence.Play();
        }
        else
        {
            sequence.Pause();
        }
        int li = 0;
        int lengthIndex = 0;
        int count = mContent.transform.childCount;
        // Loops over whichever is larger, entries or existing children. With 3 entries and 5
        // children, all 5 children are visited and the last 2 hidden; with 5 entries and 3
        // children, 2 rows are cloned.
        if (activityData.activityList.Count > count)
        {
            lengthIndex = activityData.activityList.Count;
        }
        else
        {
            lengthIndex = count;
        }


        for (int i = 0; i < lengthIndex; i++)
        {
            GameObject obj = null;
            if (li < count)
            {
                obj = mContent.transform.GetChild(li).gameObject;
                obj.transform.localScale = Vector3.one;
            }
            else
            {

                obj = GameObject.Instantiate(mDayPlayWithRow.gameObject);
                obj.transform.SetParent(mContent.transform);
                obj.transform.localScale = Vector3.one;
            }
            if (activityData == null || i >= activityData.activityList.Count)
            {
                obj.SetActive(false);
            }
            else
            {
                OperateActivityDetail detail = activityData.activityList[i];

                DayPlayWithRow row = obj.GetComponent<DayPlayWithRow>();
                row.Refresh(i, detail);
                obj.SetActive(true);
            }
            li++;
        }
    }


}
