/*
 * Fills a content container with one row per entry of an activity's list. Existing child rows are
 * reused, a hidden template row is cloned when more rows are needed, and rows beyond the list are
 * hidden. Each shown row is refreshed with its entry, and the title takes the banner text of the
 * first entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleRechargeAward : MonoBehaviour
{
    [SerializeField] private Text mTitle;
    [SerializeField] private GameObject mContent;
    [SerializeField] private RechargeRow mRechargeRow;

    public int currentSmallType;

    private ProtoMessage.OperateActivity activityData;

    public void InitUI()
    {

    }

    // Use this for initialization
    void Awake()
    {
        InitUI();
        // The template is hidden so it never shows as a row itself; clones made from it start
        // inactive until UpdateUI activates or hides each one.
        mRechargeRow.gameObject.SetActive(false);
    }

    public void UpdateUI(ProtoMessage.OperateActivity data)
    {
        activityData = data;

        if (activityData == null)
        {
            return;
        }

        int index = 0;

        int max = 0;
        int currentChildCount = mContent.transform.childCount;

        // max is the larger of entry count and child count, so the loop both creates missing rows
        // and visits leftover ones to hide them; e.g. 3 entries and 5 children give 5 passes, with
        // children 3 and 4 hidden.
        if (activityData.activityList.Count > currentChildCount)
        {
            max = activityData.activityList.Count;
        }
        else
        {
            max = currentChildCount;
        }

        for (int i = 0; i < max; i++)
        {
            GameObject child = null;
            if (index < currentChildCount)
            {
                child = mContent.transform.GetChild(index).gameObject;
            }
            else
            {
                child = GameObject.Instantiate(mRechargeRow.gameObject);
                child.transform.SetParent(mContent.transform);
                child.transform.localScale = Vector3.one;
            }
            if (activityData == null || i >= activityData.activityList.Count)
            {
                child.SetActive(false);
            }
            else
            {
                ProtoMessage.OperateActivityDetail activityDetail = activityData.activityList[i];
                RechargeRow refreshRow = child.GetComponent<RechargeRow>();
                refreshRow.Refresh(i, activityDetail);
                child.SetActive(true);

                // index always equals i here, so only the first entry sets the title; with an
                // empty list the title keeps its previous text.
                if (index == 0)
                {
                    mTitle.text = activityDetail.banner_info;
                }
            }
            index++;
        }
    }



}
