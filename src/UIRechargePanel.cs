/*
 * Drives the recharge panel. Awake loads the recharge definitions. OnEnable subscribes to
 * RechargeUpdate before sending the data request, so the reply event cannot be missed. When the
 * event fires, Show builds one item per entry from GetData, filling content children by index and
 * hiding any left over. OnDisable stops any running recharge coroutine and unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;
using Game;

public class UIRechargePanel : MonoBehaviour
{
    private ScrollRect scroll;
    
    private void Awake()
    {
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        RechargeDefManager.instance.LoadFile();
    }
    private void OnEnable()
    {
        GameEventManager.Instance.AddEvent(GameEventEnum.RechargeUpdate, Show);
        RechargeDataManager.Instance.SendRechargeREQ();
    }

    private void OnDisable()
    {
        // Stops a payment coroutine that is still running when the panel closes.
        if(GamePay.instance.rechargeCoroutine != null)
        {
            GamePay.Instance.StopRechargeCoroutine();
        }
        GameEventManager.Instance.RemoveEvent(GameEventEnum.RechargeUpdate, Show);
    }

    //显示
    private void Show()
    {
        //已存在充值项数量
        int exist = 0;

        //显示
        var data = RechargeDataManager.Instance.GetData();
        if (data.Count > 0)
        {
            foreach (var item in data)
            {
                // Each entry takes the next child index under the scroll content, starting from 0.
                Transform tf = UITools.InstantiateChild(exist, scroll.content);
                tf.gameObject.SetActive(true);
                tf.GetComponent<RechargeItem>().Show(item);

                exist++;
            }
        }

        //隐藏已存在但不需要显示的项目
        for (int i = exist; i < scroll.content.childCount; i++)
        {
            // Surplus children are hidden rather than destroyed; for example, with 5 children and
            // 3 entries, children 3 and 4 are hidden.
            scroll.content.GetChild(i).gameObject.SetActive(false);
        }
    }
}
