/*
 * Builds the list of time-limited award rows for an activity. It reuses the children of the
 * content object, clones the hidden template row when the activity has more entries than there are
 * children, and hides the leftover children. Each visible row is activated and then refreshed with
 * its entry and its position, which the row uses to alternate its background line.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimelimitAwardPanel : MonoBehaviour
{
    [SerializeField] private GameObject mContent;
    [SerializeField] private TimeLimitAwardRow mTimelimitAwardRow;
    

    private ProtoMessage.OperateActivity activityData;
    private int currentSmallType;

    public void InitUI()
    {

    }

    // Use this for initialization
    void Awake()
    {
        InitUI();
        currentSmallType = 27;
        // Keeps the template out of the list; its clones start inactive until UpdateUI activates
        // or hides them.
        mTimelimitAwardRow.gameObject.SetActive(false);
    }

    public void UpdateUI(ProtoMessage.OperateActivity data)
    {
        activityData = data;

        if (activityData == null)
        {
            Debug.Log("目前没有活动");
            return;
        }

        int max = 0;
        int currentChildCount = mContent.transform.childCount;

        // Looping to the larger count lets one pass both create and hide rows; e.g. 2 entries and
        // 4 children give 4 passes, with children 2 and 3 hidden.
        if (activityData.activityList.Count > currentChildCount)
        {
            max = activityData.activityList.Count;
        }
        else
        {
            max = currentChildCount;
        }

        ProtoMessage.OperateActivityDetail activityDetail = null;
        for (int i = 0; i < max; i++)
        {
            GameObject child = null;
            if (i < currentChildCount)
            {
                child = mContent.transform.GetChild(i).gameObject;
            }
            else
            {
                child = GameObject.Instantiate(mTimelimitAwardRow.gameObject);
                child.transform.SetParent(mContent.transform);
                child.transform.localScale = Vector3.one;
            }
            if (activityData == null || i >= activityData.activityList.Count)
            {
                child.SetActive(false);
            }
            else
            {
                activityDetail = activityData.activityList[i];
                TimeLimitAwardRow refreshRow = child.GetComponent<TimeLimitAwardRow>();

                // The row is activated before Refresh, so a null entry can still hide the row,
                // since Refresh deactivates it last.
                child.SetActive(true);
                refreshRow.Refresh(i, activityDetail);
            }
        }
        
    }
    
}
