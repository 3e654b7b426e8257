/*
 * Lists the arena opponents that can be challenged in a horizontal scroll view. While enabled, it
 * listens for the challenge-players event. Each response fills one card per player in order, hides
 * surplus cards and resizes the content. OnRefresh only sends the request; the list changes when
 * the event arrives.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIArenaFighterSelectPanel : MonoBehaviour
    {
        [SerializeField]
        ScrollRect scrollRect;
        private void OnEnable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<ArenaOneChallengePlayersResponse>(GameEventEnum.Update_ArenaOneChallengePlayers, UpdateArenaOneChallengePlayers);
        }

        private void OnDisable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.RemoveEvent<ArenaOneChallengePlayersResponse>(GameEventEnum.Update_ArenaOneChallengePlayers, UpdateArenaOneChallengePlayers);
        }

        private void UpdateArenaOneChallengePlayers(ArenaOneChallengePlayersResponse msg)
        {
            ShowList(msg);
        }

        private void ShowList(ArenaOneChallengePlayersResponse msg)
        {
            int index = 0;
            foreach (ArenaOneChallengePlayer item in msg.player)
            {
                var obj = UITools.InstantiateChild(index, scrollRect.content);
                obj.gameObject.SetActive(true);
                obj.GetComponent<UIArenaFighterSelectItem>().UpdateItem(item);
                index++;
            }
            // Cards beyond the new list length are hidden rather than destroyed. The width set
            // below grows with the card count: three players give 3 * 240 - 10 = 710.
            for (int i = index; i < scrollRect.content.childCount; i++)
            {
                scrollRect.content.GetChild(i).gameObject.SetActive(false);
            }
            //设置mesh展示
            //mesh展示依赖GridLayoutGroup，需要强制更新一下计算位置，mesh相机才能渲染
            scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(index * 240 - 10, 0);
            GridLayoutGroup f = scrollRect.content.GetComponent<GridLayoutGroup>();
            f.enabled = false;
            f.enabled = true;
        }

        public void OnRefresh()
        {
            ArenaManager.Instance.ReqArenaOneChallengePlayers();
        }
    }
}
