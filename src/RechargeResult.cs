/*
 * Shows order-result text in a popup: each OrdernoResult from RechargeDataManager makes the
 * CanvasGroup visible and clickable with the message, and a click hides it again. It subscribes in
 * Start and unsubscribes in OnDestroy.
 */
using UnityEngine;
using Util.SingleInstance;
using UnityEngine.UI;

public class RechargeResult : MonoBehaviour
{
    private CanvasGroup cg;
    private Text desc;
    private void Awake()
    {
        cg = GetComponent<CanvasGroup>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).OnClick = OnClickHide;
        RechargeDataManager.Instance.OrdernoResult += OnResult;
    }

    private void OnClickHide(GameObject obj)
    {
        // Hiding through alpha and raycasts keeps the object active, so it stays subscribed and
        // can reappear on the next result.
        cg.alpha = 0;
        cg.blocksRaycasts = false;
    }

    private void OnDestroy()
    {
        RechargeDataManager.Instance.OrdernoResult -= OnResult;
    }

    private void OnResult(string content)
    {
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        desc.text = content;
    }
}
