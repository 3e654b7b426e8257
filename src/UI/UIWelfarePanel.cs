/*
 * Guild welfare page: Awake fills each grid entry from the welfare definitions and binds its
 * button, and OnClickItem sends the clicked entry to a shop, a guild panel tab or an NPC.
 */
using AI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using Util.Network;
using Util;
using DG.Tweening;

namespace UI
{
    public class UIWelfarePanel:MonoBehaviour
    {
        public GridLayoutGroup gridLayoutGroup;
        public UIGuildPanel uiGuildPanel;
        

        private void Awake()
        {
            var count = gridLayoutGroup.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                // Copying i gives each listener its own index; capturing the loop variable
                // directly would make every button see the final value of i.
                var k = i;
                // Entry i uses definition id i + 1, so the first child reads id 1.
                var def = GuildwelfareDefManager.Instance.GetDataByID(i + 1);
                var item = gridLayoutGroup.transform.GetChild(i);
                item.Find("Text").GetComponent<Text>().text = def.m_content;
                item.Find("Button/Text").GetComponent<Text>().text = def.m_button_text;
                item.Find("Button").GetComponent<Button>().onClick.AddListener(()=>
                {
                    OnClickItem(k);
                });
            }
        }

        public void OnClickItem(int index)
        {
            int npcID;
            switch (index)
            {
                // Index 0 opens shop panel 7 and closes the guild panel.
                case 0:
                    UIManager.Instance.ShowUI("ui_shop_panel",7);
                    uiGuildPanel.HideSelf();
                    break;
                case 1:
                    uiGuildPanel.Part2_ToggleSelect(4);
                    break;
                case 2:
                    uiGuildPanel.Part2_ToggleSelect(7);
                    break;
                case 3:
                    // Moves to NPC 107002; the callback then selects that NPC and shows its tip
                    // panel if it exists. The guild panel hides right away, not in the callback.
                    npcID = 107002;
                    MainCharacterAIHelper.instance.FindNpc(npcID, 3.0f, () =>
                    {
                        GameGlobalData.instance.SelectCharacter =
                            CharacterManager.instance.GetNPCByConfigID(npcID);
                        if (GameGlobalData.instance.SelectCharacter != null)
                        {
                            UIManager.Instance.ShowUI("ui_npc_tip_panel");
                        }
                    }, null, false);
                    uiGuildPanel.HideSelf();
                    break;
            }


        }

    }
}
