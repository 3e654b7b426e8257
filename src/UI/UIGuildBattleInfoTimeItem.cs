/*
 * Displays one entry of the challenge schedule: its name, its time text, and a progress line that
 * is shown only once the entry has started. Child references are looked up by name in Awake and
 * again on the first UpdateItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

using ProtoMessage;
using Util;

namespace UI
{
    public class UIGuildBattleInfoTimeItem : MonoBehaviour
    {
        private Text textName;
        private Text textTime;
        private Image imagePoint;
        private Image iamgeLine;
        private bool bInit = false;

        private void Awake()
        {
            Init();
        }

        private void Init()
        {
            textName = transform.Find("TextName").GetComponent<Text>();
            textTime = transform.Find("TextTime").GetComponent<Text>();
            imagePoint = transform.Find("Point").GetComponent<Image>();
            iamgeLine = transform.Find("Progress").GetComponent<Image>();
            // The progress line starts hidden until UpdateItem sets it from isStart.
            iamgeLine.gameObject.SetActive(false);
        }

        public void UpdateItem(ChallengeBattleTimeInfo info)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            textName.text = info.battleName;
            textTime.text = info.timeName;
            iamgeLine.gameObject.SetActive(info.isStart);

        }

    }
}
