/*
 * Shows one selectable "line" row: UpdateContent stores the LineInfo and whether it is the current
 * line, then fills the label and indicators and rebinds the row's button. SortWeight gives each
 * row a rank from that stored state. A click on the current line only shows a tip; a click on any
 * other line hides the change-line panel and sends a change request for that line number.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;

namespace UI
{
    public class UIChangeLineItem : MonoBehaviour
    {
        public int SortWeight
        {
            get
            {
                if (targetInfo == null)
                    return 1000;
                else
                {
                    int weight = 0;
                    if (isCurrentLine == false)
                        weight += 1000;

                    if (targetInfo.state == 1)
                        weight += 100;

                    weight += targetInfo.line;

                    return weight;
                }
            }
        }

        private LineInfo targetInfo;
        private bool isCurrentLine;

        public void UpdateContent(LineInfo info, bool isCurLine)
        {
            targetInfo = info;
            isCurrentLine = isCurLine;

            Text txtContent = transform.Find("Text").GetComponent<Text>();
            Image imgSelect = transform.Find("ImageSelect").GetComponent<Image>();
            Image imgState = transform.Find("ImageState").GetComponent<Image>();

            Button btnChange = GetComponent<Button>();
            // Clearing the listeners first keeps repeated UpdateContent calls from stacking
            // several click handlers on the same button.
            btnChange.onClick.RemoveAllListeners();
            btnChange.onClick.AddListener(OnButtonClick);

            if (isCurrentLine)
            {
                txtContent.text = string.Format(Helper.GetLanguage(1350201), info.line.ToString());
                imgSelect.enabled = true;
            }
            else
            {
                txtContent.text = string.Format(Helper.GetLanguage(1350200), info.line.ToString());
                imgSelect.enabled = false;
            }

            // Only state 0 is drawn green; every other state value is drawn red.
            imgState.color = info.state==0?Color.green:Color.red;
        }

        private void OnButtonClick()
        {
            if (isCurrentLine)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350203));
            }
            else
            {
                // The panel is hidden first, and then the change request is sent for the stored
                // line number.
                UIManager.Instance.HideUI("ui_changeline_panel", false);
                NetWorkInfoManager.instance.RequestChangeLineRequest(targetInfo.line);
            }
        }
    }
}
