/*
 * Turns one battlefield report entry into a line of localized text on its own Text component.
 */
using ProtoMessage;
using Util;
using UI;
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
    public class UIArenaReportItem:MonoBehaviour
    {
        private Text textContent;
        private bool bInit;
        void Init()
        {
            textContent = GetComponent<Text>();
        }

        /// <summary>
        /// The Text component is found on the first call only.
        /// </summary>
        public void UpdateItem(BattlefieldReport info)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            string str = string.Empty;
            // Each known type prefixes "[time] " to its own language template. Types 1 and 4 also
            // pass the rank as a third argument. Any other type leaves the text empty.
            switch (info.type)
            {
                case 1:
                    //（【时间】×××（名字）挑战了你）
                    str = string.Format("[{0}] "+Helper.GetLanguage(50010170),TimeHelper.GetFormatTime(info.challengeTime), info.name,info.rank);
                    break;
                case 2:
                    //[【时间】×××击败了你
                    str = string.Format("[{0}] " + Helper.GetLanguage(50010171), TimeHelper.GetFormatTime(info.challengeTime), info.name);
                    break;
                case 3:
                    //[【时间】你击败了×××
                    str = string.Format("[{0}] " + Helper.GetLanguage(50010172), TimeHelper.GetFormatTime(info.challengeTime), info.name);
                    break;
                case 4:
                    str = string.Format("[{0}] " + Helper.GetLanguage(50010173), TimeHelper.GetFormatTime(info.challengeTime), info.name,info.rank);
                    break;
            }
            textContent.text = str;
        }
    }
}
