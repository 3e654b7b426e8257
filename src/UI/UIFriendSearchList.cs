using DG.Tweening;
using Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    /// <summary>
    /// Server search results, plus search by name and a rate-limited quick search.
    /// </summary>
    public class UIFriendSearchList : MonoBehaviour
    {
        public UIFriendSearchItem itemPrefab;
        public GameObject boardNotFound;
        public Text textFoundStart;
        public Text textNotFound;

        public InputField inputFindPlayerName;
        public Button buttonSearch;
        public Button buttonSearchShortCut;
        public GameObject titleResult;

        private string lastSearchName;
        private float lastSearchTime;
        private readonly Vector2 POS_SEARCH_BUTTON_LEFT = new Vector2(159f, -284f);
        private readonly Vector2 POS_SEARCH_BUTTON_CENTER = new Vector2(159f, -284f);

        private List<UIFriendSearchItem> uiSearchItemList = new List<UIFriendSearchItem>();

        private void Awake()
        {
            lastSearchName = string.Empty;
            // Starting one interval in the past lets the first quick search run at once.
            lastSearchTime = -GameDefine.FRIEND_SEARCH_INTERVAL;

            buttonSearch.onClick.AddListener(FindPlayerByName);
            buttonSearchShortCut.onClick.AddListener(FindPlayerByShortCut);
            inputFindPlayerName.onValueChanged.AddListener((string content) =>
            {
                // Any edit to the text clears the last name, so the same name can be searched
                // again after editing.
                lastSearchName = string.Empty;
            });
        }

        // Use this for initialization
        void Start()
        {
            UpdateList();
        }

        public void UpdateList() 
        {
            List<FriendItem> contactList = FriendInfoManager.Instance.GetSearchResultList();
            int searchType = FriendInfoManager.Instance.GetSearchResultType();

            // A search type of 2 marks quick-search results, so the button then offers a refresh.
            buttonSearchShortCut.transform.Find("TextShortCut").GetComponent<Text>().text = searchType == 2 ? "刷新" : "快捷搜索";
            buttonSearchShortCut.GetComponent<RectTransform>().anchoredPosition = contactList.Count == 0 ? POS_SEARCH_BUTTON_CENTER : POS_SEARCH_BUTTON_LEFT;
            titleResult.SetActive(contactList.Count != 0);

            boardNotFound.SetActive(contactList.Count == 0);
            if (contactList.Count == 0)
            {
                // Type 0 means no search has run yet, so the prompt is shown instead of "not
                // found".
                if (searchType != 0)
                {
                    textFoundStart.gameObject.SetActive(false);
                    textNotFound.gameObject.SetActive(true);
                }
                else
                {
                    textFoundStart.gameObject.SetActive(true);
                    textNotFound.gameObject.SetActive(false);
                }
            }

            foreach (var item in uiSearchItemList)
            {
                Destroy(item.gameObject);
            }
            uiSearchItemList.Clear();

            foreach(var item in contactList)
            {
                UIFriendSearchItem itemFriend = Instantiate(itemPrefab);
                if (itemFriend.UpdateItem(item.targetItem))
                {
                    itemFriend.transform.SetParent(transform);
                    itemFriend.transform.localScale = Vector3.one;
                    itemFriend.gameObject.SetActive(true);
                    uiSearchItemList.Add(itemFriend);
                }
                else
                {
                    Destroy(itemFriend.gameObject);
                }
            }

            // 更新框体高度
            RectTransform transformTable = transform.GetComponent<RectTransform>();
            GridLayoutGroup backendLayout = GetComponent<GridLayoutGroup>();
            // The height counts every result, including any row dropped by UpdateItem.
            float tableHeight = backendLayout.cellSize.y * contactList.Count;
            transformTable.sizeDelta = new Vector2(transformTable.sizeDelta.x, tableHeight);
        }

        private void OnDisable()
        {
            // The last name is cleared on hide, so reopening the panel allows the same search
            // again.
            lastSearchName = string.Empty;
        }

        //通过名字查找玩家
        private void FindPlayerByName()
        {
            // The same name twice in a row sends no new request; an empty name is still sent.
            if (lastSearchName.Equals(inputFindPlayerName.text))
            {
                return;
            }

            FriendInfoManager.Instance.RequestSearchPlayer(inputFindPlayerName.text);
            lastSearchName = inputFindPlayerName.text;
        }

        private void FindPlayerByShortCut()
        {
            // Example: interval 10, 3.4 s since the last search: (int)(10 − 3.4 + 1) = 7 seconds
            // are shown in the tip.
            if ((Time.time - lastSearchTime) <= GameDefine.FRIEND_SEARCH_INTERVAL)
            {
                GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(1350184), ((int)(GameDefine.FRIEND_SEARCH_INTERVAL - (Time.time - lastSearchTime) + 1)).ToString()));
                return;
            }

            FriendInfoManager.Instance.RequestSearchPlayerShortCutMessage();
            // The time is stamped only after a request is sent, so blocked clicks don't restart
            // the wait.
            lastSearchTime = Time.time;
        }

        void Update()
        {
        }
    }
}
