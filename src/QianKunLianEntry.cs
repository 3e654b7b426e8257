/*
 * Shows an entry with two buttons. Go sends the main character to a fixed NPC and opens that NPC's
 * tip panel on arrival. Both buttons raise Close_Push for this entry and hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using AI;
using Util.Network;
using UIFrameWork;

public class QianKunLianEntry : MonoBehaviour
{
    private Button btnBattle;
    private Button btnClose;

    void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        // Listeners are added in Awake, so they are added once per component instance.
        btnBattle.onClick.AddListener(()=>{ OnClickGo(); });
        btnClose.onClick.AddListener(()=>{ OnClickClose(); });
    }

    /// <summary>
    /// 前往乾坤镜
    /// </summary>
    public void OnClickGo()
    {
        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
        // The callback runs after the search completes. It looks the NPC up by the same config ID
        // and opens the panel only if one was found.
        BaseManager<MainCharacterAIHelper>.instance.FindNpc(400002, 3, () =>
        {
            SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(400002);
            if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
            {
                UIManager.Instance.ShowUI("ui_npc_tip_panel", SingleInstance<GameGlobalData>.instance.SelectCharacter);
            }
        });
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QIAN_KUN_LIAN);
        gameObject.SetActive(false);
    }

    public void OnClickClose()
    {
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QIAN_KUN_LIAN);
        gameObject.SetActive(false);
    }
}
