/*
 * Runs one window that switches between a friends view, a mail view and a mentor tab, with toggles
 * choosing which part is visible. For mail, OnLoaded resolves the widgets and OnShow requests the
 * mail list. The SetEmail coroutine then turns EmailManager.mailDataDic into ordered rows, and
 * clicks on those rows send read, collect or delete requests back through EmailManager. For
 * friends, the toggle handlers request lists from FriendInfoManager and the GameEventManager
 * events pass the results to the sub-list components. Both parts keep EmailManager.mailDataDic,
 * emailList and emailItemDic in step, so a change to one usually has to be mirrored in the others.
 */
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
namespace UI
{
    //功能:实现多态切换界面
    public class UIFriendPanel : UIBase
    {
        #region UI Component Refer

        /// <summary>
        /// Mail widgets, resolved by path under panel_email in OnMailLoad; they stay null until
        /// OnLoaded has run.
        /// </summary>
        private UnityEngine.UI.Button btnDeleteAll;
        private UnityEngine.UI.Button btnRecieve;
        private UnityEngine.UI.Button btnRecieveAll;
        private UnityEngine.UI.Text textContent;
        private UnityEngine.UI.Text textTitle;
        private UnityEngine.UI.Text textNum;
        private UnityEngine.UI.Text textSendName;
        private UnityEngine.UI.Image imageState;

        /// <summary>
        /// Template mail row. Extra rows are cloned from it, and the transform of its Toggle's
        /// group is the container whose children are the mail rows.
        /// </summary>
        private EmailItem emailItem;

        private UnityEngine.UI.ScrollRect scrollRect;

        #endregion UI Component Refer


        /// <summary>
        /// Maps a mail id to the row showing it. SetEmail rebuilds it, and UpdateEmail and
        /// DeleteEmail use it, so a mail with no entry gets no row update.
        /// </summary>
        private Dictionary<long, EmailItem> emailItemDic = new Dictionary<long, EmailItem>();
        /// <summary>
        /// Mails in display order. When SetEmail finishes, entry i is shown by container child i.
        /// </summary>
        private List<MailDataItem> emailList = new List<MailDataItem>();
        /// <summary>
        /// Mail whose row was last switched on. It is null until a row is picked and is cleared
        /// again by OnMailHide and DeleteEmail; OnClickRecieve refuses to act while it is null.
        /// </summary>
        private MailDataItem selectMail;
        /// <summary>
        /// Red point checker on panel_email. SetEmail clears its dynamic points and registers one
        /// per row, keyed by the mail id.
        /// </summary>
        private AutoRedPointCheck autoRed;
        /// <summary>
        /// Mail hint image, found by recursive name search over the whole panel. It is switched on
        /// when mail arrives or when the load-time mail check passes.
        /// </summary>
        private Image imageHintEmail;

        /// <summary>
        /// Sub-list components that the friend event handlers below refresh.
        /// </summary>
        public UIFriendExpandList uiFriendExpandList;
        public UIFriendSearchList uiFriendSearchList;
        public UIFriendAuditList uiFriendAuditList;
        public UIFriendRecentList uiFriendRecentList;
        public UIFriendLocalSearchList uiFriendLocalSearchList;
        public UIFriendChatList targetChatList;

        public Button closeButton;
        /// <summary>
        /// Indexed by the result of SearchFriendsByString; after a local search only the indexed
        /// anchor is active.
        /// </summary>
        public GameObject[] anchorsContactList;
        /// <summary>
        /// boardChat and boardEnemy are switched as a pair in most handlers so that at most one
        /// shows; the audit view hides both.
        /// </summary>
        public GameObject boardChat;
        public GameObject boardEnemy;

        /// <summary>
        /// PreShow sets these toggles to choose the tab that opens.
        /// </summary>
        [Header("Toggles")]
        public Toggle toggleFriendPanel;
        public Toggle toggleMailPanel;
        public Toggle toggleMentorPanel;
        public Toggle childToggleRecent;
        public Toggle childToggleContact;
        public Toggle childToggleAudit;

        /// <summary>
        /// Friend hint is lit by OnAuditListAdd while the friend tab is off and cleared when that
        /// tab is selected; the audit hint is cleared by OnAuditToggleSelect.
        /// </summary>
        [Header("Hints")]
        public Image imageHintFriend;
        public Image imageHintAudit;


        #region Initial Mails

        /// <summary>
        /// Resolves the mail widgets, hooks the three mail buttons and subscribes to
        /// Email_Count_Add. It runs from OnLoaded, before any OnMailShow, and every later mail
        /// method depends on the fields set here.
        /// </summary>
        private void OnMailLoad()
        {
            autoRed = transform.Find("panel_email").GetComponent<AutoRedPointCheck>();
            btnDeleteAll = transform.Find("panel_email/BtnDeleteAll").GetComponent<UnityEngine.UI.Button>();
            btnRecieve = transform.Find("panel_email/BtnReceive").GetComponent<UnityEngine.UI.Button>();
            btnRecieveAll = transform.Find("panel_email/BtnReceiveAll").GetComponent<UnityEngine.UI.Button>();
            // Searched recursively instead of by a fixed path, so the text can sit at any depth
            // under panel_email.
            textContent = UITools.RecursionSearch(transform.Find("panel_email"), "TextContent").GetComponent<UnityEngine.UI.Text>();
            textTitle = transform.Find("panel_email/ContentTitle").GetComponent<UnityEngine.UI.Text>();
            textSendName = transform.Find("panel_email/TextSendName").GetComponent<UnityEngine.UI.Text>();
            textNum = transform.Find("panel_email/TextNum").GetComponent<UnityEngine.UI.Text>();
            scrollRect = transform.Find("panel_email/DescribPanel/RewardScrollView").GetComponent<ScrollRect>();

            emailItem = transform.Find("panel_email/EmailItem").GetComponent<EmailItem>();
            imageHintEmail = UITools.RecursionSearch(transform, "ImageHintAudit").GetComponent<Image>();
            btnDeleteAll.onClick.AddListener(OnClickDeleteAll);
            btnRecieve.onClick.AddListener(OnClickRecieve);
            btnRecieveAll.onClick.AddListener(OnClickRecieveAll);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Email_Count_Add, OnMailCountAdd);

            // The hint is only ever switched on here; if the check fails, the image keeps the
            // active state it already has.
            if (Util.BaseManager<EmailManager>.instance.CheckMailStateOnLoad())
            {
                imageHintEmail.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sends the mail list request, then subscribes the four response handlers. OnMailHide
        /// removes exactly these four again. The list itself comes back through Email_Update into
        /// UpdateEmailInfo.
        /// </summary>
        private void OnMailShow(UIBase _pre_ui, params object[] _args)
        {
            UIManager.Instance.ShowUI("ui_currency_panel");
            Util.BaseManager<EmailManager>.instance.ReqMailListMessage();
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<ResMailListMessage>(GameEventEnum.Email_Update, UpdateEmailInfo);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<ResModifyMailMessage>(GameEventEnum.Email_Modify, UpdateEmailModify);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<ResCollectionMailMessage>(GameEventEnum.Email_CollectAll, UpdateEmailCollectAll);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<ResDeleteMailMessage>(GameEventEnum.Email_DeleteAll, UpdateEmailDeleteAll);
            Util.DebugTools.DebugHelper.Log("PlayerID:" + Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID);
        }

        /// <summary>
        /// Undoes OnMailShow: drops the selection, hides the currency panel and removes the four
        /// mail subscriptions.
        /// </summary>
        private void OnMailHide(UIBase next_ui)
        {
            selectMail = null;
            UIManager.Instance.HideUI("ui_currency_panel", false);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<ResMailListMessage>(GameEventEnum.Email_Update, UpdateEmailInfo);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<ResModifyMailMessage>(GameEventEnum.Email_Modify, UpdateEmailModify);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<ResCollectionMailMessage>(GameEventEnum.Email_CollectAll, UpdateEmailCollectAll);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<ResDeleteMailMessage>(GameEventEnum.Email_DeleteAll, UpdateEmailDeleteAll);
            // Stops any SetEmail rebuild that is still running, so it does not go on changing rows
            // after the panel has hidden. This stops every coroutine on this component, not just
            // SetEmail.
            StopAllCoroutines();
        }

        /// <summary>
        /// Restarts the list rebuild whenever a list arrives. Stopping first keeps two SetEmail
        /// runs from working on the same rows at once. The active check is there because Unity
        /// cannot start a coroutine on an inactive object.
        /// </summary>
        private void UpdateEmailInfo(ResMailListMessage msg)
        {
            StopAllCoroutines();
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(SetEmail());
            }
        }

        private void OnMailCountAdd()
        {
            imageHintEmail.gameObject.SetActive(true);
        }

        /// <summary>
        /// Applies a modify response only when status is 1. The type echoes the code passed to
        /// ReqModifyMailMessage: 1 comes from OnClickEmailItem (mark read), 2 from OnClickRecieve
        /// for uncollected attachments, and 3 from OnClickRecieve for deletion. Ids no longer in
        /// mailDataDic are ignored.
        /// </summary>
        private void UpdateEmailModify(ResModifyMailMessage msg)
        {
            if (msg.status == 1)
            {
                switch (msg.type)
                {
                    case 1:
                        //更新邮件状态
                        if (Util.BaseManager<EmailManager>.instance.mailDataDic.ContainsKey(msg.targetID))
                        {
                            // Marks the local copy read and redraws its row; SetEmail's grouping
                            // uses this state the next time it runs.
                            Util.BaseManager<EmailManager>.instance.mailDataDic[msg.targetID].state = 1;
                            UpdateEmail(msg.targetID);
                        }
                        break;
                    case 2:
                        //更新奖励状态
                        if (Util.BaseManager<EmailManager>.instance.mailDataDic.ContainsKey(msg.targetID))
                        {
                            Util.BaseManager<EmailManager>.instance.mailDataDic[msg.targetID].attachmentState = 1;
                            UpdateEmail(msg.targetID);
                            // Redraws the reward cells and detail after attachmentState becomes 1.
                            // The cells then render with isFull true, and the receive button takes
                            // the label it uses for states 1 and 2.
                            SetReward(Util.BaseManager<EmailManager>.instance.mailDataDic[msg.targetID]);
                            SetEmailDetail(Util.BaseManager<EmailManager>.instance.mailDataDic[msg.targetID]);
                        }
                        break;
                    case 3:
                        //删除邮件
                        if (Util.BaseManager<EmailManager>.instance.mailDataDic.ContainsKey(msg.targetID))
                        {
                            // DeleteEmail also removes the entry from mailDataDic whenever the
                            // mail has a row, so count already excludes the deleted mail.
                            DeleteEmail(msg.targetID);
                            int count = Util.BaseManager<EmailManager>.instance.mailDataDic.Count;
                            if (count > 0)
                            {
                                if (emailItem.GetComponent<Toggle>().group.transform.childCount > 0)
                                {
                                    // Shrinks the row container to 100 units per remaining mail,
                                    // for example 7 left gives a height of 700, and keeps its
                                    // width. This matches the sizing at the end of SetEmail.
                                    emailItem.GetComponent<Toggle>().group.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(emailItem.GetComponent<Toggle>().group.transform.GetComponent<RectTransform>().sizeDelta.x, 100 * count);
                                }
                            }
                            else
                            {
                                // When the last mail is gone, the content area shows the
                                // empty-mailbox text and the other detail fields are blanked.
                                // Unlike SetEmail, the three buttons keep their visibility here.
                                textContent.text = Util.Helper.GetLanguage(50010583);
                                textSendName.text = string.Empty;
                                textTitle.text = string.Empty;
                                scrollRect.gameObject.SetActive(false);
                            }
                        }
                        break;
                }
            }
        }

        private void UpdateEmailCollectAll(ResCollectionMailMessage msg)
        {
            if (msg.status == 1)
            {
            }
        }

        private void UpdateEmailDeleteAll(ResDeleteMailMessage msg)
        {
            if (msg.status == 1)
            {
            }
        }

        /// <summary>
        /// Sends the delete-all request only from the confirmation callback; the callback's bool
        /// argument is not read.
        /// </summary>
        private void OnClickDeleteAll()
        {
            UITipsPanel.DoSimple(Util.Helper.GetLanguage(50010584), true, b =>
            {
                Util.BaseManager<EmailManager>.instance.ReqDeleteMailMessage();
            }, null);
        }

        /// <summary>
        /// Maps the selected mail's attachmentState to a request code. 0 (not yet collected) sends
        /// 2 to collect. 1 (collected) and 2 (no attachment) both send 3 to delete. Any other value
        /// sends nothing. With no selection a moving tip is raised instead.
        /// </summary>
        private void OnClickRecieve()
        {
            if (selectMail != null)
            {
                if (selectMail.attachmentState == 0)
                {
                    Util.BaseManager<EmailManager>.instance.ReqModifyMailMessage(2, selectMail.mailID);
                }
                else if (selectMail.attachmentState == 1)
                {
                    Util.BaseManager<EmailManager>.instance.ReqModifyMailMessage(3, selectMail.mailID);
                }
                else if (selectMail.attachmentState == 2)
                {
                    Util.BaseManager<EmailManager>.instance.ReqModifyMailMessage(3, selectMail.mailID);
                }
            }
            else
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010585));
            }
        }

        /// <summary>
        /// Sends collect-all at once, without confirmation and without needing a selection.
        /// </summary>
        private void OnClickRecieveAll()
        {
            Util.BaseManager<EmailManager>.instance.ReqCollectionMailMessage();
        }

        /// <summary>
        /// Called by a row toggle when it turns on. The mail is looked up fresh by id, so the id
        /// captured in the row's listener is enough. A read request is sent only for unread mail
        /// (state 0); the state change comes back as modify type 1.
        /// </summary>
        private void OnClickEmailItem(long mailid)
        {
            if (Util.BaseManager<EmailManager>.instance.mailDataDic.ContainsKey(mailid))
            {
                selectMail = Util.BaseManager<EmailManager>.instance.mailDataDic[mailid];
                SetReward(selectMail);
                SetEmailDetail(selectMail);
                if (selectMail.state == 0)
                {
                    Util.BaseManager<EmailManager>.instance.ReqModifyMailMessage(1, selectMail.mailID);
                }
            }
        }

        /// <summary>
        /// Rebuilds the mail list over several frames. It blanks the detail, sets button
        /// visibility, orders mails into emailList, reuses or clones rows and sizes the container.
        /// Any new Email_Update restarts it through UpdateEmailInfo, and OnMailHide stops it
        /// partway.
        /// </summary>
        private IEnumerator SetEmail()
        {
            textTitle.text = string.Empty;
            textContent.text = string.Empty;
            textSendName.text = string.Empty;
            scrollRect.gameObject.SetActive(false);

            // An empty mailbox hides all three buttons and shows the empty text; otherwise all
            // three are shown.
            if (Util.BaseManager<EmailManager>.instance.mailDataDic.Count == 0)
            {
                textContent.text = Util.Helper.GetLanguage(50010583);
                scrollRect.gameObject.SetActive(false);
                btnRecieve.gameObject.SetActive(false);
                btnRecieveAll.gameObject.SetActive(false);
                btnDeleteAll.gameObject.SetActive(false);
            }
            else
            {
                btnRecieve.gameObject.SetActive(true);
                btnRecieveAll.gameObject.SetActive(true);
                btnDeleteAll.gameObject.SetActive(true);
            }
            // Shows count over capacity, for example 12 mails with maxEmailCount 50 gives "12/50".
            textNum.text = Util.BaseManager<EmailManager>.instance.mailDataDic.Count + "/" + Util.BaseManager<EmailManager>.instance.maxEmailCount;

            // From here until each row is reattached below, UpdateEmail and DeleteEmail find no
            // row for any mail. In that window DeleteEmail also leaves mailDataDic untouched.
            emailList.Clear();
            emailItemDic.Clear();
            yield return new WaitForSeconds(0.1f);

            //未读
            List<MailDataItem> unreadMails = new List<MailDataItem>();
            foreach (var item in Util.BaseManager<EmailManager>.instance.mailDataDic)
            {
                if (item.Value.state == 0)
                {
                    unreadMails.Add(item.Value);
                }
            }
            unreadMails.Sort(SortByID);
            yield return new WaitForSeconds(0.1f);

            //已读 未领取
            List<MailDataItem> readUncollectedMails = new List<MailDataItem>();
            foreach (var item in Util.BaseManager<EmailManager>.instance.mailDataDic)
            {
                if (item.Value.state == 1 && item.Value.attachmentState == 0)
                {
                    readUncollectedMails.Add(item.Value);
                }
            }
            readUncollectedMails.Sort(SortByID);
            yield return new WaitForSeconds(0.1f);

            List<MailDataItem> readCollectedMails = new List<MailDataItem>();
            foreach (var item in Util.BaseManager<EmailManager>.instance.mailDataDic)
            {
                if (item.Value.state == 1 && item.Value.attachmentState == 1)
                {
                    readCollectedMails.Add(item.Value);
                }
            }
            readCollectedMails.Sort(SortByID);
            yield return new WaitForSeconds(0.1f);

            List<MailDataItem> readMailsWithoutAttachment = new List<MailDataItem>();
            foreach (var item in Util.BaseManager<EmailManager>.instance.mailDataDic)
            {
                if (item.Value.state == 1 && item.Value.attachmentState == 2)
                {
                    readMailsWithoutAttachment.Add(item.Value);
                }
            }
            readMailsWithoutAttachment.Sort(SortByID);
            yield return new WaitForSeconds(0.1f);

            foreach (var item in unreadMails)
            {
                emailList.Add(item);
            }
            unreadMails.Clear();
             
            foreach (var item in readUncollectedMails)
            {
                emailList.Add(item);
            }
            readUncollectedMails.Clear();
             
            foreach (var item in readCollectedMails)
            {
                emailList.Add(item);
            }
            readCollectedMails.Clear();
             
            foreach (var item in readMailsWithoutAttachment)
            {
                emailList.Add(item);
            }
            readMailsWithoutAttachment.Clear();
      
            yield return new WaitForSeconds(0.1f);

            // A tip warns when the box is over 80% full. For example 41 of 50 gives 0.82 and
            // warns, while 40 of 50 is exactly 0.8 and does not. With maxEmailCount 0 the float
            // division gives infinity for a nonzero count (warns) or NaN for zero (no warning).
            float progress = emailList.Count / (float)Util.BaseManager<EmailManager>.instance.maxEmailCount;
            if (progress > 0.8f)
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010586));
            }

            Transform content = emailItem.GetComponent<Toggle>().group.gameObject.transform;
            // Old red points are cleared before re-registering, so a point does not stay on a row
            // that now shows a different mail.
            autoRed.ClearAllDynamicRed();
            int contentNum = content.childCount;
            //创建或更新邮件
            if (emailList.Count > contentNum)
            {
                for (int i = 0; i < emailList.Count; i++)
                {
                    EmailItem target = null;
                    if (i < contentNum)
                    {
                        target = content.GetChild(i).GetComponent<EmailItem>();
                        target.gameObject.SetActive(true);
                        target.UpdateItem(emailList[i]);
                        target.name = "EmailItem" + i;
                        if (!emailItemDic.ContainsKey(emailList[i].mailID))
                        {
                            emailItemDic.Add(emailList[i].mailID, content.GetChild(i).GetComponent<EmailItem>());
                        }

                        Toggle toggle = content.GetChild(i).GetComponent<Toggle>();
                        // Removing listeners first stops a reused row from keeping the handler for
                        // the mail it showed before. It also means setting isOn to false calls
                        // nothing.
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.isOn = false;
                        // Copied to a local so that each listener captures its own mail id rather
                        // than the loop index.
                        long id = emailList[i].mailID;
                        toggle.onValueChanged.AddListener((state) =>
                        {
                            if (state)
                            {
                                OnClickEmailItem(id);
                            }
                        });
                        yield return new WaitForSeconds(0.01f);
                    }
                    else
                    {
                        // The clone's scale is reset after SetParent, because SetParent keeps the
                        // world transform by default and can leave the local scale off 1.
                        GameObject item = GameObject.Instantiate(emailItem.gameObject);
                        item.name = "EmailItem" + i;
                        item.SetActive(true);
                        item.transform.SetParent(content.transform);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        target = item.GetComponent<EmailItem>();
                        target.UpdateItem(emailList[i]);
                        if (!emailItemDic.ContainsKey(emailList[i].mailID))
                        {
                            emailItemDic.Add(emailList[i].mailID, item.GetComponent<EmailItem>());
                        }

                        Toggle toggle = item.GetComponent<Toggle>();
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.isOn = false;
                        long id = emailList[i].mailID;
                        toggle.onValueChanged.AddListener((state) =>
                        {
                            if (state)
                            {
                                OnClickEmailItem(id);
                            }
                        });
                    }
                    // Registers the row's red point under the mail id; both reused and cloned rows
                    // reach this line.
                    autoRed.AddDynamicRed(target.redPoint.gameObject, emailList[i].mailID.ToString());
                    yield return new WaitForSeconds(0.01f);
                }
            }
            else
            {
                for (int i = 0; i < content.transform.childCount; i++)
                {
                    EmailItem target = null;
                    if (i < emailList.Count)
                    {
                        target = content.transform.GetChild(i).GetComponent<EmailItem>();
                        target.gameObject.SetActive(true);
                        target.name = "EmailItem" + i;
                        target.UpdateItem(emailList[i]);
                        if (!emailItemDic.ContainsKey(emailList[i].mailID))
                        {
                            emailItemDic.Add(emailList[i].mailID, content.transform.GetChild(i).GetComponent<EmailItem>());
                        }

                        Toggle toggle = content.transform.GetChild(i).GetComponent<Toggle>();
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.isOn = false;
                        long id = emailList[i].mailID;
                        toggle.onValueChanged.AddListener((state) =>
                        {
                            if (state)
                            {
                                OnClickEmailItem(id);
                            }
                        });
                        autoRed.AddDynamicRed(target.redPoint.gameObject, emailList[i].mailID.ToString());
                        yield return new WaitForSeconds(0.01f);
                    }
                    else
                    {
                        // Surplus rows are deactivated, not destroyed, so a later rebuild with
                        // more mail reuses them.
                        content.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
            // Runs the red point check only after every row has been registered.
            autoRed.OnCheck(autoRed.type);
            // The container gets 100 units of height per mail; an empty list leaves the previous
            // size as it is.
            if (emailList.Count > 0)
            {
                GridLayoutGroup grid = content.GetComponent<GridLayoutGroup>();
                grid.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.GetComponent<RectTransform>().sizeDelta.x, 100 * emailList.Count);
            }
        }

        /// <summary>
        /// Orders by sendTime only, newest first, by negating CompareTo. For example times 200 and
        /// 100 give CompareTo 1, the method returns -1, and 200 sorts first. Equal times return 1
        /// whatever the order, so mails sent at the same time keep no fixed order.
        /// </summary>
        private int SortByID(MailDataItem item1, MailDataItem item2)
        {
            if (item1.sendTime.CompareTo(item2.sendTime) != 0)
            {
                return -item1.sendTime.CompareTo(item2.sendTime);
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Redraws a row from the given mail object; does nothing if the mail has no row.
        /// </summary>
        private void SetEmailItem(MailDataItem mail)
        {
            if (emailItemDic.ContainsKey(mail.mailID))
            {
                emailItemDic[mail.mailID].UpdateItem(mail);
            }
        }

        /// <summary>
        /// Removes a mail's row, its emailList entry and its mailDataDic entry, then blanks the
        /// detail and drops the selection. The data entries and the detail are only touched when
        /// the mail still has a row in emailItemDic.
        /// </summary>
        private void DeleteEmail(long mailid)
        {
            if (emailItemDic.ContainsKey(mailid))
            {
                emailItemDic[mailid].DeleteItem();
                emailItemDic.Remove(mailid);

                if (Util.BaseManager<EmailManager>.instance.mailDataDic.ContainsKey(mailid))
                {
                    if (emailList.Contains(Util.BaseManager<EmailManager>.instance.mailDataDic[mailid]))
                    {
                        emailList.Remove(Util.BaseManager<EmailManager>.instance.mailDataDic[mailid]);
                    }
                    Util.BaseManager<EmailManager>.instance.mailDataDic.Remove(mailid);
                    textTitle.text = string.Empty;
                    textContent.text = string.Empty;
                    textSendName.text = string.Empty;
                    scrollRect.gameObject.SetActive(false);
                    selectMail = null;
                }
            }
        }

        /// <summary>
        /// Reads mailDataDic by index without a check; the callers in UpdateEmailModify test
        /// ContainsKey first.
        /// </summary>
        private void UpdateEmail(long mailid)
        {
            if (emailItemDic.ContainsKey(mailid))
            {
                MailDataItem mail = Util.BaseManager<EmailManager>.instance.mailDataDic[mailid];
                emailItemDic[mailid].UpdateItem(mail);
            }
        }

        /// <summary>
        /// Fills one reward cell per goods entry, taking the cell by index from the reward scroll
        /// content, and hides any cells left over from an earlier mail with more goods. The content
        /// is then sized to 85 units per goods entry, for example 3 entries gives 255 by 100.
        /// </summary>
        public void SetReward(MailDataItem mail)
        {
            scrollRect.gameObject.SetActive(true);

            int index = 0;
            foreach (var item in mail.goodsitem)
            {
                Transform trans = UITools.InstantiateChild(index, scrollRect.content);
                trans.gameObject.SetActive(true);

                // Cells render as collected only when attachmentState is 1.
                bool isFull = false;
                if (mail.attachmentState == 1)
                {
                    isFull = true;
                }
                else
                {
                    isFull = false;
                }

                GoodsDef goodsdef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(item.modelId);
                trans.GetComponent<UIMaillRewardItem>().UpdateInfo(item.modelId, goodsdef.m_icon, goodsdef.m_quality, item.count, isFull);
                index++;
            }

            for (int i = index; i < scrollRect.content.childCount; i++)
            {
                scrollRect.content.GetChild(i).gameObject.SetActive(false);
            }

            GridLayoutGroup grid = scrollRect.content.GetComponent<GridLayoutGroup>();
            grid.GetComponent<RectTransform>().sizeDelta = new Vector2(85 * mail.goodsitem.Count, 100);
            // Switching the layout group off and on again makes it lay out the cells again after
            // the new size and contents.
            grid.enabled = false;
            grid.enabled = true;
        }

        /// <summary>
        /// Writes title, body and sender, then relabels the receive button. State 0 gets its own
        /// label, while states 1 and 2 share one, matching OnClickRecieve, which sends the same
        /// request for both. Other states leave the label unchanged.
        /// </summary>
        private void SetEmailDetail(MailDataItem mail)
        {
            textTitle.text = mail.title;
            textContent.text = mail.content;
            textSendName.text = mail.sendName;

            switch (mail.attachmentState)
            {
                case 0:
                    btnRecieve.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Util.Helper.GetLanguage(50010071);
                    break;
                case 1:
                    btnRecieve.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Util.Helper.GetLanguage(50020011);
                    break;
                case 2:
                    btnRecieve.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Util.Helper.GetLanguage(50020011);
                    break;
                default:
                    break;
            }
        }
        #endregion Initial Emails

        /// <summary>
        /// Listens for chat target selection only while the panel is enabled; OnDisable removes the
        /// listener.
        /// </summary>
        private void OnEnable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<int, Friends>(GameEventEnum.Chat_Private_Target_Select, FriendTargetSelect);
        }

        private void OnDisable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.RemoveEvent<int, Friends>(GameEventEnum.Chat_Private_Target_Select, FriendTargetSelect);
        }

        private void OnItemLink(List<ItemLink> list)
        {
        }

        static System.Action<bool> cbk;
        private InputField inputField;
        /// <summary>
        /// Created with empty contents and goods lists in OnLoaded.
        /// </summary>
        private Chat_Big.Message inputMessage;

        /// <summary>
        /// Runs the mail setup first, then finds the chat input, wires the close button, subscribes
        /// the friend list events and prepares an empty input message. No handler here removes
        /// these friend subscriptions.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            OnMailLoad();

            inputField = UITools.RecursionSearch(boardChat.transform, "InputField").GetComponent<InputField>();
            closeButton.onClick.AddListener(() =>
            {
                // The panel hides itself only when CheckBackMentor returns false.
                if (!Util.BaseManager<MentorManager>.Instance.CheckBackMentor())
                {
                    HideSelf();
                }
            });
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_All_Update, OnUpdateAllFriend);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Search_Update, OnSearchListUpdate);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Audit_Update, OnAuditListUpdate);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Recent_Update, OnRecentListUpdate);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Friend_Audit_Add, OnAuditListAdd);

            List<FriendItem> list = Util.BaseManager<FriendInfoManager>.instance.GetAuditList();
            if (list.Count > 0)
            {
            }
            inputMessage = new Chat_Big.Message();
            inputMessage.contents = new List<string>();
            inputMessage.insertGoods = new List<GoodsInfo>();
        }

        /// <summary>
        /// With no arguments the panel hides at once. The first argument picks the tab: 1 recent, 2
        /// audit, 3 mail, 4 mentor. If TryParse fails it sets firstIndex to 0, which falls to
        /// default, so the initial value of 1 never survives.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            if (_args.Length <= 0)
            {
                HideSelf();
                return;
            }

            int firstIndex = 1;
            int.TryParse(_args[0].ToString(), out firstIndex);
            
            switch (firstIndex)
            {
                //返回最近
                case 1:
                    // A Toggle already on does not fire onValueChanged when set on again, so its
                    // handler is called directly to refresh that view before the assignments
                    // below.
                    if (toggleFriendPanel.isOn)
                    {
                        OnFriendPanelSelect(true);
                    }

                    if (childToggleRecent.isOn)
                    {
                        OnRecentFriendToggleSelect(true);
                    }

                    childToggleRecent.isOn = true;
                    toggleFriendPanel.isOn = true;
                    break;
                case 2:
                    if (toggleFriendPanel.isOn)
                    {
                        OnFriendPanelSelect(true);
                    }

                    //返回验证
                    if (childToggleAudit.isOn)
                    {
                        OnAuditToggleSelect(true);
                    }

                    toggleFriendPanel.isOn = true;
                    childToggleAudit.isOn = true;
                    break;
                //返回邮件
                case 3:
                    // Switching the friend toggle off first lets the mail or mentor toggle take
                    // over the panel.
                    toggleFriendPanel.isOn = false;
                    toggleMailPanel.isOn = true;
                    break;
                case 4:
                    //返回导师
                    toggleFriendPanel.isOn = false;
                    toggleMentorPanel.isOn = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Starts the mail request, brings the panel to the front among its siblings and sorts the
        /// recent list.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            //邮件
            OnMailShow(_pre_ui, _args);
            //子窗体
            transform.SetAsLastSibling();
            uiFriendRecentList.SortList();
        }

        public override void OnHide(UIBase next_ui)
        {
            base.OnHide(next_ui);

            //邮件
            OnMailHide(next_ui);
        }

        /// <summary>
        /// Clears the friend hint. If the recent child toggle is already on, its handler is re-run,
        /// because that toggle will not fire again.
        /// </summary>
        public void OnFriendPanelSelect(bool state)
        {
            if (state)
            {
                imageHintFriend.enabled = false;
                if (childToggleRecent.isOn)
                {
                    OnRecentFriendToggleSelect(true);
                }
            }
        }

        /// <summary>
        /// The audit view hides both the chat and enemy boards before requesting the audit list.
        /// </summary>
        public void OnAuditToggleSelect(bool state)
        {
            if (state)
            {
                imageHintAudit.enabled = false;
                boardChat.SetActive(false);
                boardEnemy.SetActive(false);
                BaseManager<FriendInfoManager>.instance.RequestFriendAuditList();
            }
        }

        public void OnAllFriendToggleSelect(bool state)
        {
            if (state)
            {
                boardChat.SetActive(true);
                boardEnemy.SetActive(false);
                BaseManager<FriendInfoManager>.instance.RequestContactsList();
            }
        }

        /// <summary>
        /// Switches the other two child toggles off by hand, then shows the chat board and requests
        /// recent contacts.
        /// </summary>
        public void OnRecentFriendToggleSelect(bool state)
        {
            if (state)
            {
                childToggleAudit.isOn = false;
                childToggleContact.isOn = false;
                boardChat.SetActive(true);
                boardEnemy.SetActive(false);
                BaseManager<FriendInfoManager>.instance.RequestRecentContactsList();
            }
        }

        /// <summary>
        /// Refreshes the contacts. The chat board is hidden if the selected player (0 means none)
        /// is no longer a friend, and the enemy board is hidden when the enemy group is empty.
        /// </summary>
        private void OnUpdateAllFriend()
        {
            uiFriendExpandList.UpdateContacts();
            if (targetChatList.playerIdCurrentSelect != 0)
            {
                if (!BaseManager<FriendInfoManager>.instance.IsFriend(targetChatList.playerIdCurrentSelect))
                {
                    boardChat.SetActive(false);
                }
            }
            ContactGroupItem item = BaseManager<FriendInfoManager>.instance.GetEnemyContact();
            if (item.friendList.Count == 0)
            {
                boardEnemy.SetActive(false);
            }
        }

        private void OnSearchListUpdate()
        {
            uiFriendSearchList.UpdateList();
        }

        private void OnAuditListUpdate()
        {
            uiFriendAuditList.UpdateList();
        }

        private void OnAuditListAdd()
        {
            if (!toggleFriendPanel.isOn)
            {
                imageHintFriend.enabled = true;
            }
        }

        /// <summary>
        /// After the recent list is rebuilt, the player selected in the chat list is selected
        /// again, if there is one.
        /// </summary>
        private void OnRecentListUpdate()
        {
            uiFriendRecentList.UpdateList();
            long playerId = targetChatList.playerIdCurrentSelect;
            if (playerId != 0)
            {
                uiFriendRecentList.SelectPlayer(playerId);
            }
        }

        /// <summary>
        /// The search result indexes anchorsContactList: every anchor is hidden and then only that
        /// one is shown. Only a result of 1 fills the local search list with the matches.
        /// </summary>
        public void OnLocalFriendSearchInput(string searchText)
        {
            List<FriendItem> list;
            int result = BaseManager<FriendInfoManager>.Instance.SearchFriendsByString(searchText, out list);
            foreach (GameObject anchor in anchorsContactList)
            {
                anchor.SetActive(false);
            }
            anchorsContactList[result].SetActive(true);
            if (result == 1)
            {
                uiFriendLocalSearchList.UpdateList(list);
            }
        }

        /// <summary>
        /// The enemy group shows the enemy board; any other group shows the chat board.
        /// </summary>
        private void FriendTargetSelect(int groupid, Friends friend)
        {
            if (groupid == (int)FriendState.Enemy)
            {
                boardEnemy.SetActive(true);
                boardChat.SetActive(false);
            }
            else
            {
                boardEnemy.SetActive(false);
                boardChat.SetActive(true);
            }
        }

        private void FriendTargetEnemySelect(Friends friends)
        {
            boardEnemy.SetActive(true);
            boardChat.SetActive(false);
        }
    }
}
