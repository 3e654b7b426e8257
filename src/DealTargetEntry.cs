/*
 * Push entry for an incoming trade invite. A click opens a confirmation dialog naming the inviting
 * player, and it replies true on confirm or false on cancel.
 */
using UnityEngine;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine.UI;
using Game;

public class DealTargetEntry : MonoBehaviour
{
    private Button btnBattle;
    void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnBattle.onClick.AddListener(() =>
        {
            OnClickBattleField();
        });
    }
    public void OnClickBattleField()
    {
        UI.UITipsPanel.DoSimple(TradeInfoManager.Instance.targetPlayerName + " " + Helper.GetLanguage(50010242), true, (bool b) =>
        {
            TradeInfoManager.Instance.ReqTradeP2PInviteReply(true);
        }, () =>
        {
            TradeInfoManager.Instance.ReqTradeP2PInviteReply(false);
        }, false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000061));
        // The entry hides right after the dialog opens; the reply is sent later from the dialog
        // callbacks.
        gameObject.SetActive(false);
    }
}
