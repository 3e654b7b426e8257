/*
 * Push entry for the activity with ID 1029. Go looks up that ActivityDef and opens the
 * map-instance detail panel with its function and team target. Both Go and close raise Close_Push
 * for ZHENG_TAO_TIAN_MO and deactivate the entry.
 */
using UnityEngine;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine.UI;
using Game;
using UIFrameWork;

public class ConquerTianMoEntry : MonoBehaviour
{
    private Button btnBattle;
    private Button btnClose;
    void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        btnBattle.onClick.AddListener(() =>
        {
            OnClickGo();
        });
        btnClose.onClick.AddListener(() =>
        {
            OnClickClose();
        });
    }
    public void OnClickGo()
    {
        ActivityDef def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1029);

        UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", def.m_function, def.m_team_target);
        // Both handlers raise Close_Push and then deactivate, so listeners see the push dismissed
        // whichever button was used.
        GameEventManager.Instance.OnEvent<InhaulCableEnum>(GameEventEnum.Close_Push, InhaulCableEnum.ZHENG_TAO_TIAN_MO);
        gameObject.SetActive(false);
    }
    public void OnClickClose()
    {
        GameEventManager.Instance.OnEvent<InhaulCableEnum>(GameEventEnum.Close_Push, InhaulCableEnum.ZHENG_TAO_TIAN_MO);
        gameObject.SetActive(false);
    }
}
