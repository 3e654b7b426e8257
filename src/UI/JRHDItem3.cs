/*
 * Lists every entry of the activity as a JRHDItem3_Row under verticalLayout, hides rows left over
 * from a longer earlier list, then switches the layout group off and on so it rebuilds.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class JRHDItem3 : MonoBehaviour
    {
        public Transform verticalLayout;
        
        public void UpdateUI(OperateActivity operateActivity)
        {
            for (int i = 0; i < operateActivity.activityList.Count; i++)
            {
                Transform child = UITools.InstantiateChild(i, verticalLayout);
                child.gameObject.SetActive(true);
                child.GetComponent<JRHDItem3_Row>().UpdateUI(operateActivity.activityList[i]);
            }
            for (int i = operateActivity.activityList.Count; i < verticalLayout.childCount; i++)
            {
                verticalLayout.GetChild(i).gameObject.SetActive(false);
            }
            VerticalLayoutGroup layoutGroup = verticalLayout.GetComponent<VerticalLayoutGroup>();
            layoutGroup.enabled = false;
            layoutGroup.enabled = true;
        }
    }
}
