/*
 * Drives one world-map entry for mapId. UpdateInfo hides every state, marks the current map with
 * the locator, and then shows one anchor: Locked when the player's level is below m_limitlevel or
 * no MapDef exists, UnlockedOther for a non-zero m_type, otherwise UnlockedNormal. Clicking an
 * unlocked anchor checks m_use_forbidden, then closes the map panel and requests a transfer.
 * Clicking Locked only shows a tip.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using Util;

namespace UI
{
    public class SceneEntryControl : MonoBehaviour
    {
        public int mapId;

        public string OtherName;

        private GameObject anchorLocked;

        private GameObject anchorUnlockedNormal;

        private GameObject anchorUnlockedOther;

        private GameObject imageLocator;

	    private void Awake()
	    {
            anchorUnlockedNormal = transform.Find("Unlocked").gameObject;
            anchorLocked = transform.Find("Locked").gameObject;
            anchorUnlockedOther = transform.Find("UnlockedOther").gameObject;
            imageLocator = transform.Find("ImageLocator").gameObject;

            // Both unlocked anchors share the same entry handler.
            anchorLocked.GetComponent<Button>().onClick.AddListener(OnClickLocked);
            anchorUnlockedOther.GetComponent<Button>().onClick.AddListener(OnClickSceneEntry);
            anchorUnlockedNormal.GetComponent<Button>().onClick.AddListener(OnClickSceneEntry);

        }

        public void UpdateInfo()
        {
            anchorLocked.SetActive(false);
            anchorUnlockedNormal.SetActive(false);
            anchorUnlockedOther.SetActive(false);
            imageLocator.SetActive(false);

            var data = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(mapId);

            // The locator mark is independent of the lock state, so it can show together with any
            // anchor.
            if (mapId == Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.MapID)
            {
                imageLocator.SetActive(true);
            }

            if (data != null)
            {
                // 有MapDef中对应的信息
                if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < data.m_limitlevel)
                {
                    // Example: a level 20 player and m_limitlevel 30 get the faded Locked anchor.
                    // The number shown is m_suggest_level, not the limit used by this test.
                    anchorLocked.SetActive(true);
                    anchorLocked.transform.Find("TextName").GetComponent<Text>().text =  GetVerticalText( data.m_name);
                    anchorLocked.transform.Find("TextLevelLimit").GetComponent<Text>().text =  data.m_suggest_level.ToString();
                    anchorLocked.transform.Find("TextName").GetComponent<Text>().color = new Color(1, 1, 1, 0.5f);
                    anchorLocked.transform.Find("TextLevelLimit").GetComponent<Text>().color = new Color(1, 1, 1, 0.5f);
                    return;
                }
                else
                {
                    anchorLocked.transform.Find("TextLevelLimit").GetComponent<Text>().color = Color.white;
                    anchorLocked.transform.Find("TextName").GetComponent<Text>().color = Color.white;
                }

                // Any non-zero m_type uses the UnlockedOther look, and 0 uses the normal one.
                if (data.m_type != 0)
                {
                    anchorUnlockedOther.SetActive(true);
                    anchorUnlockedOther.transform.Find("TextName").GetComponent<Text>().text =  GetVerticalText( data.m_name);
                    anchorUnlockedOther.transform.Find("TextLevelLimit").GetComponent<Text>().text = data.m_suggest_level.ToString();
                }
                else
                {
                    anchorUnlockedNormal.SetActive(true);
                    anchorUnlockedNormal.transform.Find("TextName").GetComponent<Text>().text =GetVerticalText( data.m_name);
                    anchorUnlockedNormal.transform.Find("TextLevelLimit").GetComponent<Text>().text = data.m_suggest_level.ToString();
                }
            }
            else
            {
                // 没有MapDef中对应的信息
                anchorLocked.SetActive(true);
                // string.Format turns a null OtherName into an empty string, so GetVerticalText
                // never receives null here.
                anchorLocked.transform.Find("TextName").GetComponent<Text>().text =  GetVerticalText(string.Format("{0}",OtherName));
                anchorLocked.transform.Find("TextName").GetComponent<Text>().color = new Color(1, 1, 1, 0.5f);
                anchorLocked.transform.Find("TextLevelLimit").GetComponent<Text>().text = string.Empty;
            }
        }

        private void OnClickSceneEntry()
        {
            MapDef o_map_def = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(mapId);
            // A missing MapDef does not block travel; only a non-zero m_use_forbidden does.
            if(o_map_def != null && o_map_def.m_use_forbidden != 0)//判断是否为禁区
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, (Util.Helper.GetLanguage(50010369)));
                return;
            }
            // The map panel is hidden, the AI helper and circle task are stopped, and only then is
            // the transfer requested.
            UIManager.Instance.HideUI("ui_map_panel", false);
            Util.BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone(1);
            Util.BaseManager<TasksManager>.instance.CancelCircleTask();
            Util.SingleInstance.SingleInstance<SceneManager>.instance.RequestTransfertoMap(mapId);
        }

        private void OnClickLocked()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, (Util.Helper.GetLanguage(50010370)));
        }

        /// <summary>
        /// Puts a newline between characters with none at the end: "ABC" becomes "A\nB\nC", and an
        /// empty string stays empty. A null content would throw on Length.
        /// </summary>
        private string GetVerticalText(string content)//纵向显示文字
        {
            var verticalText = string.Empty;
            for (int i = 0; i < content.Length; i++)
            {
                verticalText += content[i];
                if (i != (content.Length-1))
                {
                    verticalText += '\n';
                }
            }
            return verticalText;
        }
    }

}
