/*
 * Shows the level gift rows of the operating activity whose small type is 15. On enable it takes
 * the current activity from VipManager and subscribes to single-activity updates; an update of the
 * same small type replaces the stored activity and redraws. Refresh reuses the content object's
 * children by index and clones the row template for any extra entries, handing each detail to its
 * row.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

public class DayLevelGift : MonoBehaviour
{
    #region UI

    [SerializeField]
    private GameObject mContent;

    [SerializeField]
    private DayLevelGiftRow mDayLevelGiftRow;

    #endregion

    #region Data

    private ProtoMessage.OperateActivity activityData;

    #endregion

    private int currentSmallType;
    #region UI

    public void InitUI()
    {
    }

    #endregion

    private void Awake()
    {
        InitUI();
        // The template itself is hidden, and clones copy this inactive state, which is why Refresh
        // activates every row it fills.
        mDayLevelGiftRow.gameObject.SetActive(false);

        currentSmallType = 15;
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);

        // This may return null, in which case Refresh draws nothing until an update for type 15
        // arrives.
        OperateActivity data = BaseManager<VipManager>.Instance.GetOperateActivityByType(currentSmallType);
        activityData = data;
        Refresh();
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
    }

    private void OnActivity(OperateActivity operateActivity)
    {
        if (operateActivity.smallType == currentSmallType)
        {
            activityData = operateActivity;
            Refresh();
        }
    }

    public void Refresh()
    {
        if (activityData == null)
        {
            return;
        }
        int li = 0;
        int count = mContent.transform.childCount;

        foreach (OperateActivityDetail data in activityData.activityList)
        {
            GameObject obj = null;
            if (li < count)
            {
                obj = mContent.transform.GetChild(li).gameObject;
            }
            else
            {
                obj = GameObject.Instantiate(mDayLevelGiftRow.gameObject);
                obj.transform.SetParent(mContent.transform);
                // SetParent keeps world scale by default, so the local scale is reset to one after
                // parenting.
                obj.transform.localScale = Vector3.one;
            }
            DayLevelGiftRow row = obj.GetComponent<DayLevelGiftRow>();
            row.Refresh(data);

            obj.SetActive(true);

            li++;
        }

    }





    

}
