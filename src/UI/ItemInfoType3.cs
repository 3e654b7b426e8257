/*
 * Configures one activity banner from the first entry of the activity's list. It shows at most one
 * of two background images, chosen by the ui_date key, sets the title, and binds the button to the
 * entry's link. The link is read only on click, as "type,argument": type 1 opens the named UI and
 * hides the host panel, type 2 travels to a map id, and any other type does nothing.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ItemInfoType3 : MonoBehaviour
    {
        public GameObject[] images;
        public Text text;
        public Button button;

        public void UpdateUI(OperateActivity operateActivity, UIBase uiBase)
        {
            OperateActivityDetail def = operateActivity.activityList[0];
            // All images are hidden first, so an unmatched ui_date key leaves none shown and a
            // reused banner never keeps an earlier choice.
            foreach (GameObject go in images)
            {
                go.SetActive(false);
            }
            if ("bg_yy_caishen".Equals(def.ui_date))
            {
                images[0].gameObject.SetActive(true);
            }
            else if ("bg_yy_shaguai".Equals(def.ui_date))
            {
                images[1].gameObject.SetActive(true);
            }
            text.text = def.item_title;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                var strs = def.link.Split(',');
                if (strs[0] == "1")
                {
                    var uiName = strs[1];
                    UIManager.Instance.ShowUI(uiName);
                    uiBase.HideSelf();
                }
                else if (strs[0] == "2")
                {
                    // A failed parse leaves mapId at 0, which is then compared with the current
                    // map like any other id.
                    int.TryParse(strs[1], out var mapId);

                    if (mapId != SceneManager.Instance.CurScene.MapID)
                    {
                        AI.MainCharacterAIHelper.Instance.AIRecoverNone(1);
                        SceneManager.Instance.RequestTransfertoMap(mapId);
                    }
                    else
                    {
                        // The player is already on the target map, so no transfer is requested and
                        // only a tip event is raised.
                        GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010404));
                    }
                }
            });
        }
    }
}
