/*
 * Shows the private conversation with one selected player and sends messages to that player. The
 * selected id arrives through game events (target selection and stranger chat), and each change,
 * plus each chat update, calls UpdateList. UpdateList destroys and rebuilds the message items from
 * ChatInfoManager, then UpdateLayer positions them by hand. Sending goes through
 * ChatInfoManager.RequestSendFriendChat from three paths: typed input with up to three item links,
 * preset hot words, and entries from the recent-send history. itemSelectList and itemKeyWordList
 * are filled together by the item-link callback and stay in step until SendChat or OnDisable
 * clears both.
 */
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Game;
using Util;
using LitJson;
using ProtoMessage;

namespace UI
{
    public class UIFriendChatList : MonoBehaviour
    {
        /// <summary>
        /// Visible height of the chat viewport; UpdateLayer subtracts it from the content height to
        /// get the scroll offset.
        /// </summary>
        private const float SCROLL_HEIGHT = 442f;
        /// <summary>
        /// Extra space that UpdateLayer adds to the content height.
        /// </summary>
        private const float SPACE_OFFSET = 60f;
        /// <summary>
        /// Id of the player being chatted with. 0 means nobody: the input bar and chat content are
        /// hidden and the empty panel is shown.
        /// </summary>
        [HideInInspector]
        public long playerIdCurrentSelect;
        public InputField inputContent;
        public Button buttonSend;

        public GameObject anchorKeyBoard;
        public GameObject anchorVoice;
        public Message_Big itemPrefabOther;
        public Message_Big itemPrefabSelf;

        public RectTransform containerChat;
        public GameObject anchorBottom;
        public GameObject anchorChatContent;
        public GameObject anchorNobody;

        [Header("语音")]
        public GameObject boardVoiceRecord;
        public GameObject anchorRecording;
        public GameObject anchorRecordCancel;
        public Image imageVoiceClick;
        public Text textButton;
        float voiceDeltaTime;
        bool isVoiceSend;
        bool isVoiceRecord;
        public Text textVoiceCounter;

        //热词添加
        [Header("常用语发送")]
        public int HistoryMax = 10;
        public GameObject boardHotwords;
        public RectTransform containerHotWords;
        public RectTransform containerHistory;
        public RectTransform containerChatBoard;
        public Button prefabHotwords;
        public int HotWordsLanguageId = 6010001;
        public int HotWordsLanguageCount = 10;
        /// <summary>
        /// Buttons built from the recent-send history; OnBoardHotwordOpen destroys and rebuilds
        /// them each time it runs.
        /// </summary>
        List<Button> historyWordsList = new List<Button>();

        /// <summary>
        /// Message items currently shown; UpdateList destroys all of them before building the new
        /// set.
        /// </summary>
        List<Message_Big> uiChatItemList = new List<Message_Big>();

        //物品链接
        GameObject itemLink;
        /// <summary>
        /// Items linked into the current input, at most three, in the order added. Index i here
        /// matches the keyword at index i in itemKeyWordList and the {i} placeholder that SendChat
        /// writes.
        /// </summary>
        List<ItemLink> itemSelectList = new List<ItemLink>();
        List<string> itemKeyWordList = new List<string>();

        void Awake()
        {
            itemLink = UITools.RecursionSearch(transform, "ItemLink").gameObject;
            warningBoard = UITools.RecursionSearch(transform, "Warning").gameObject;
            UIEventListener.Get(itemLink).OnClick = g =>
                {
                    ItemLinkData.instance.CurrentSelectCount = itemSelectList.Count;
                    UIFrameWork.UIManager.Instance.ShowUI("ui_item_link_panel", ItemLinkData.Type.Friend);
                };

            //事件消息
            GameEventManager.Instance.AddEvent<long>(GameEventEnum.Private_Chat_With_Stranger, OnPrivateChatWithStranger);

            //自动发送限制
            voiceDeltaTime = GameDefine.VOICE_TIME_LIMIT;

            // The layout group is turned off so it does not override the anchored positions that
            // UpdateLayer sets on each message item.
            var vlg = containerChat.GetComponent<VerticalLayoutGroup>();
            if (vlg != null)
                vlg.enabled = false;
        }

        private void Start()
        {
            InitHotWords();
        }

        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent<long>(GameEventEnum.Private_Chat_With_Stranger, OnPrivateChatWithStranger);
        }

        //热词添加
        private void InitHotWords()
        {
            // Reads HotWordsLanguageCount consecutive language entries starting at
            // HotWordsLanguageId, one button each; with the defaults that is ids 6010001 to
            // 6010010.
            for (int i = 0; i < HotWordsLanguageCount; ++i)
            {
                string str = Helper.GetLanguage(HotWordsLanguageId + i);
                string strHotWords = str.Trim();//解决IOS中无法清楚尾部空格与回车问题，尾部空格、回车清掉
                Button go = Instantiate(prefabHotwords);
                go.transform.Find("Text").GetComponent<Text>().text = strHotWords;
                go.transform.SetParent(containerHotWords.transform);
                go.transform.localScale = Vector3.one;
                go.gameObject.SetActive(true);
                // The lambda captures this iteration's trimmed string, so each button sends its
                // own text.
                go.onClick.AddListener(() =>
                {
                    SendHotwords(strHotWords);
                });
            }

            // The container height is prefab height times count; for example, 10 buttons of height
            // 50 give 500.
            containerHotWords.sizeDelta = new Vector2(containerHotWords.sizeDelta.x, prefabHotwords.GetComponent<RectTransform>().sizeDelta.y * HotWordsLanguageCount);
        }

        void OnPrivateChatWithStranger(long playerId)
        {
            playerIdCurrentSelect = playerId;
            if (playerIdCurrentSelect == 0)
            {
                anchorBottom.SetActive(false);
                anchorNobody.SetActive(true);
                anchorChatContent.SetActive(false);
            }
            else
            {
                anchorBottom.SetActive(true);
                anchorNobody.SetActive(false);
                anchorChatContent.SetActive(true);
            }
            UpdateList();
        }

        void OnEnable()
        {
            // These handlers are live only while the panel is enabled. OnDisable removes them and
            // resets the selection to 0, so a re-enabled panel starts on the empty view unless an
            // event selects someone.
            GameEventManager.Instance.AddEvent<int, Friends>(GameEventEnum.Chat_Private_Target_Select, OnCurrenctSelectChanged);
            GameEventManager.Instance.AddEvent(GameEventEnum.Chat_ResFriendChat, OnFriendChatUpdate);
            GameEventManager.Instance.AddEvent<ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLinkCallback);
            UpdateList();
            if (playerIdCurrentSelect == 0)
            {
                anchorBottom.SetActive(false);
                anchorNobody.SetActive(true);
                anchorChatContent.SetActive(false);
            }
            else
            {
                anchorBottom.SetActive(true);
                anchorNobody.SetActive(false);
                anchorChatContent.SetActive(true);
            }
        }

        void OnDisable()
        {
            playerIdCurrentSelect = 0;
            GameEventManager.Instance.RemoveEvent<int, Friends>(GameEventEnum.Chat_Private_Target_Select, OnCurrenctSelectChanged);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Chat_ResFriendChat, OnFriendChatUpdate);
            GameEventManager.Instance.RemoveEvent<ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLinkCallback);

            itemSelectList.Clear();
            itemKeyWordList.Clear();
            boardHotwords.SetActive(false);
        }

        void OnItemLinkCallback(ItemLinkData.Type type, List<ItemLink> list)
        {
            // Only links made for friend chat are taken; links of other types are ignored here.
            if (type != ItemLinkData.Type.Friend)
                return;

            foreach (var item in list)
            {
                // Stops at three linked items in total, counting those already added; further
                // entries in the list are dropped.
                if (itemSelectList.Count >= 3)
                    break;

                itemSelectList.Add(item);
                string keyword = ChatHelper.GetInputTextByItem(item);
                inputContent.text += keyword;

                itemKeyWordList.Add(keyword);
            }
            
            // The shared selection is cleared even when entries were dropped, so the picker starts
            // empty next time.
            ItemLinkData.Instance.itemList.Clear();
            ItemLinkData.instance.CurrentSelectCount = 0;
        }

        void OnFriendChatUpdate()
        {
            UpdateList();
        }

        void OnCurrenctSelectChanged(int groundid, Friends friends)
        {
            // Selections in the enemy group are ignored and leave the current conversation
            // unchanged.
            if (groundid != (int)FriendState.Enemy)
            {
                playerIdCurrentSelect = friends.playerId;
                if (playerIdCurrentSelect == 0)
                {
                    anchorBottom.SetActive(false);
                    anchorNobody.SetActive(true);
                    anchorChatContent.SetActive(false);
                }
                else
                {
                    anchorBottom.SetActive(true);
                    anchorNobody.SetActive(false);
                    anchorChatContent.SetActive(true);
                }
                UpdateList();
            }
        }

        void UpdateList()
        {
            // Raises Private_Chat_New_Message with the current id and false before the messages
            // are read.
            GameEventManager.Instance.OnEvent(GameEventEnum.Private_Chat_New_Message, playerIdCurrentSelect, false);
            List<ChatBase.MessageData> chatList = ChatInfoManager.Instance.GetFriendChatByPlayerId(playerIdCurrentSelect);

            // Every old item is destroyed and a full new set is built, so the list mirrors the
            // current chat data; a null chat list leaves it empty.
            foreach (Message_Big item in uiChatItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            uiChatItemList.Clear();

            if (chatList != null)
            {
                long selfId = MainCharacterBase.Instance.mInfo.id;
                foreach (var data in chatList)
                {
                    Message_Big uiChatItem = null;
                    // Messages whose sender id equals the local character's id use the self prefab
                    // and its position; all others use the other prefab.
                    if (data.sender.id == selfId)
                    {
                        uiChatItem = Instantiate(itemPrefabSelf);
                    }
                    else
                    {
                        uiChatItem = Instantiate(itemPrefabOther);
                    }

                    Helper.AddChild(containerChat.transform, uiChatItem.transform);
                    if (data.sender.id == selfId)
                    {
                        uiChatItem.transform.position = itemPrefabSelf.transform.position;
                    }
                    else
                    {
                        uiChatItem.transform.position = itemPrefabOther.transform.position;
                    }

                    // The processed output text is in the component while Show(data) runs. The raw
                    // content is written back afterwards, so the final Text value is data.content.
                    uiChatItem._ITC.Text = uiChatItem._ITC.GetComponent<Image_Text>().GetOutputText(data.content);
                    uiChatItem.gameObject.SetActive(true);
                    uiChatItem.Show(data);
                    uiChatItem._ITC.Text = data.content;
                    uiChatItemList.Add(uiChatItem);
                }
            }

            // isFriend is true when the selected player is not a friend, and that value turns the
            // warning board on. FixedUpdate repeats the same check.
            bool isFriend = !FriendInfoManager.Instance.IsFriend(playerIdCurrentSelect);
            if (warningBoard.activeSelf != isFriend)
            {

                warningBoard.SetActive(isFriend);
            }

            // UpdateLayer clears this flag on entry, so each UpdateList call that reaches here
            // lays the items out again.
            if (!isUpdatingList)
            {
                isUpdatingList = true;
                UpdateLayer();
            }
        }

        public void SendChat()
        {
            // Extra chat JSON is built from the same two fixed strings in all three send paths.
            string chat = ChatHelper.GenerateChatJson("empty", "empty");
            List<long> selectedItems = null;
            string content = inputContent.text;

            // When nothing is linked, selectedItems stays null and is passed as null.
            if (itemSelectList.Count > 0)
            {
                selectedItems = new List<long>();
                foreach (var item in itemSelectList)
                {
                    selectedItems.Add(item.item.ID);
                }
            }

            // Each link keyword is replaced by {index} in selection order, matching the order of
            // ids in selectedItems. For example, keywords A then B in "take A and B" give "take
            // {0} and {1}" with ids [idA, idB]. Replace changes every occurrence, so if two links
            // share one keyword, all its occurrences become {0} and {1} never appears.
            int keywordIndex = 0;
            foreach (var name in itemKeyWordList)
            {
                string keyword = '{' + keywordIndex.ToString() + '}';
                content = content.Replace(name, keyword);

                ++keywordIndex;
            }

            //发送好友聊天
            ChatInfoManager.Instance.RequestSendFriendChat(content, chat, playerIdCurrentSelect, string.Empty, selectedItems);
            // Input and link lists are cleared right after the request is issued, without waiting
            // for a reply.
            inputContent.text = string.Empty;

            itemSelectList.Clear();
            itemKeyWordList.Clear();
        }

        /// <summary>
        /// Sends a preset phrase unchanged, with no linked items, and closes the phrase board.
        /// </summary>
        public void SendHotwords(string content)
        {
            string chat = ChatHelper.GenerateChatJson("empty", "empty");

            //发送好友聊天
            ChatInfoManager.Instance.RequestSendFriendChat(content, chat, playerIdCurrentSelect, string.Empty);
            boardHotwords.SetActive(false);
        }

        /// <summary>
        /// Resends a stored history entry. chat is JSON with a content string and a comma-separated
        /// goods string of item ids. Tokens that do not parse as long are skipped, so an empty
        /// goods string gives an empty id list.
        /// </summary>
        public void SendHistory(string chat)
        {
            //发送好友聊天
            JsonData json = JsonMapper.ToObject(chat);
            string content = json["content"].ToString();
            List<long> selectedItems = new List<long>();
            string chatSend = ChatHelper.GenerateChatJson("empty", "empty");

            string[] list = json["goods"].ToString().Split(',');
            foreach (string str in list)
            {
                long id;
                if (long.TryParse(str, out id))
                {
                    selectedItems.Add(id);
                }
            }
            ChatInfoManager.Instance.RequestSendFriendChat(content, chatSend, playerIdCurrentSelect, string.Empty, selectedItems);
            boardHotwords.SetActive(false);
        }

        public void OnBoardHotwordOpen()
        {
            //刷新界面;
            foreach (var item in historyWordsList)
            {
                item.onClick.RemoveAllListeners();
                Destroy(item.gameObject);
            }
            historyWordsList.Clear();

            // Entries are added in reverse list order. Each button captures its own chat JSON,
            // which SendHistory parses on click.
            var historys = ChatInfoManager.Instance.GetRecentTextSend();
            for (int i = historys.Count - 1; i >= 0; i--)
            {
                string content = historys[i].boardContent;

                string chat = historys[i].chat;
                Button go = Instantiate(prefabHotwords);
                Text back = go.transform.Find("Text").GetComponent<Text>();
                back.text = content;

                CheckLimitText(back);

                go.transform.SetParent(containerHistory.transform);
                go.transform.localScale = Vector3.one;
                go.gameObject.SetActive(true);
                go.onClick.AddListener(() =>
                {
                    SendHistory(chat);
                });
                historyWordsList.Add(go);
            }
        }

        /// <summary>
        /// Measures the label at its preferred width and shows its first child only when that width
        /// is at least 206.16. The fitter is then set back to Unconstrained, and the saved position
        /// and a fixed 170 by 22 size are reapplied, so measuring leaves the label's layout
        /// unchanged.
        /// </summary>
        void CheckLimitText(Text t)
        {
            Vector2 size = new Vector2(170, 22);
            Vector2 anchordPos = t.rectTransform.anchoredPosition;

            var csf = t.GetComponent<ContentSizeFitter>();
            if (csf == null)
                csf = t.gameObject.AddComponent<ContentSizeFitter>();
            csf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            csf.SetLayoutHorizontal();
            float width = t.preferredWidth;
            t.transform.GetChild(0).gameObject.SetActive(width >= 206.16f);
            csf.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;

            t.rectTransform.anchoredPosition = anchordPos;//修复显示不正确
            t.rectTransform.sizeDelta = size;//修复显示不正确
        }

        bool isUpdatingList;

        /// <summary>
        /// Stacks the message items. Each item's y is shifted by the summed heights of the items
        /// before it, minus the warning board height when the board is shown; the container is then
        /// sized from the total plus SPACE_OFFSET. Shifts are added to the positions set in
        /// UpdateList, so this expects freshly built items.
        /// </summary>
        void UpdateLayer()//适应性修改
        {
            isUpdatingList = false;
            bool flag = false;
            float totalHeight = 0.0f;
            do
            {
                flag = false;
                totalHeight = 0.0f;
                RectTransform rt;
                float deltaHeight = warningBoard.activeSelf ? warningBoard.GetComponent<RectTransform>().sizeDelta.y : 0.0f;
                foreach (var element in uiChatItemList)
                {
                    rt = element._ITC.GetComponent<RectTransform>();
                    // The text component's height is set to the message frame's height before the
                    // item's own height is read.
                    rt.sizeDelta = new Vector2(rt.sizeDelta.x, element.messageFrame.sizeDelta.y);
                    rt = element.transform.GetComponent<RectTransform>();
                    rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + totalHeight - deltaHeight);
                    totalHeight = totalHeight + element.GetHeight();
                }
            } while (flag);

            // For a totalHeight of -600, the container height is 660 and the scroll offset is
            // max(0, 660 - 442) = 218. For -300, the height is 360 and the offset is 0.
            containerChat.sizeDelta = new Vector2(0f, -totalHeight + SPACE_OFFSET);
            containerChat.anchoredPosition = new Vector2(0f, Mathf.Max(0f, -totalHeight + SPACE_OFFSET - SCROLL_HEIGHT));

        }

        private GameObject warningBoard;

        /// <summary>
        /// Keeps the warning board in step with friend status between list rebuilds, so a change in
        /// IsFriend shows without a chat update.
        /// </summary>
        void FixedUpdate()
        {
            bool isFriend = !FriendInfoManager.Instance.IsFriend(playerIdCurrentSelect);
            if (warningBoard.activeSelf != isFriend)
            {
                warningBoard.SetActive(isFriend);
            }
        }
    }
}
