/*
 * Keeps the client's copy of the player's social lists and sends the matching requests over the
 * TCP connection: recent chat contacts, the fixed friend, blacklist and enemy groups, custom
 * groups, friend applications and search results. Request methods only build and send a message;
 * the cached lists change only when a Receive method is handed a server reply. The Get and Is
 * methods read those caches for other modules. Init must run first: it creates every collection,
 * creates the three fixed groups with ids 1, 2 and 3 so they are non-null before any server data,
 * and subscribes the chat and quest-suggest handlers that Dispose removes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;
using UI;
using Util;
using Util.SingleInstance;
using Util.Network;
using UnityEngine;
using Util.Pool;

namespace Game
{
    /// <summary>
    /// 好友 信息管理类
    /// </summary>
    public class FriendInfoManager : BaseManager<FriendInfoManager>
    {
        #region 属性字段

        /// <summary>
        /// 联系人列表
        /// </summary>
        private List<FriendItem> recentFriendsList;

        /// <summary>
        /// 其他联系人列表 （除了主分组之外）
        /// key 为组Id 从1开始
        /// </summary>
        private Dictionary<long, ContactGroupItem> otherContacts;

        /// <summary>
        /// 好友主分组
        /// </summary>
        private ContactGroupItem mainContact;
        /// <summary>
        /// 黑名单
        /// </summary>
        private ContactGroupItem ingoreContact;
        /// <summary>
        /// 仇人列表
        /// </summary>
        private ContactGroupItem enemyContact;

        /// <summary>
        /// 搜索结果
        /// </summary>
        private FriendSearchResultData searchResultData;

        /// <summary>
        /// 好友的申请列表
        /// </summary>
        private List<FriendItem> auditFriendList;

        /// <summary>
        /// 当前查看的好友对象
        /// 假如当前没选中任何好友，则该对象为空 使用时做好容错
        /// </summary>
        private FriendItem currentFriendSelect;

        //字段：玩家id-----出现次数
        private Dictionary<long, int> dicFriendSuggest;

        #endregion 属性字段

        #region 网络请求
        /// <summary>
        /// 请求最近联系人
        /// </summary>
        public void RequestRecentContactsList()
        {
            // The message carries no fields, and nothing local changes here; recentFriendsList is
            // only updated later through ReceiveRecentContacts.
            ReqRecentContactsMessage msg = new ReqRecentContactsMessage();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 好友列表
        /// </summary>
        public void RequestContactsList()
        {
            // No fields are set and no local state changes; the grouped lists are only refreshed
            // when ReceiveContacts is called with the reply.
            ReqFriendsContactsMessage msg = new ReqFriendsContactsMessage();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 请求好友验证列表
        /// </summary>
        public void RequestFriendAuditList()
        {
            // No fields are set; auditFriendList changes only when ReceiveAuditResultList is
            // called with the reply.
            ReqFriendsApplyMessage msg = new ReqFriendsApplyMessage();
            TCPConnection.Instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 请求好友操作
        /// </summary>
        /// <param name="type">1.添加好友 2同意删除，3.拒绝好友，4.删除好友,5删除仇人</param>
        /// <param name="playerId">玩家ID</param>
        public void RequestFriendsOperation(int type, long playerId, long groupId = 0)
        {
            // type is one of the operation codes in the summary. groupId defaults to 0 when the
            // caller does not pass the group, whereas RequestDeleteOrIngore looks the group up
            // first.
            ReqFriendsOperationMessage msg = new ReqFriendsOperationMessage();
            msg.type = type;
            msg.targetPlayerId = playerId;
            msg.groupID = groupId;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 添加到黑名单或者直接直接删除好友时
        /// </summary>
        /// <param name="type">请求操作 1.添加好友 2同意删除，3.拒绝好友，4.删除好友</param>
        /// <param name="playerId">玩家Id</param>
        public void RequestDeleteOrIngore(int type, long playerId)
        {
            long groupId;
            // The request carries the group the target currently belongs to, so the cached groups
            // are searched first: main group, then blacklist, then custom groups.
            if (FindPlayerGroup(playerId, out groupId))
            {
                ReqFriendsOperationMessage msg = new ReqFriendsOperationMessage();
                msg.type = type;
                msg.targetPlayerId = playerId;
                msg.groupID = groupId;
                TCPConnection.instance.Send(msg.msgID, msg);
            }
            else
            {
                // No cached group holds the player, for example before any contact list has
                // arrived. The request still goes out, with group 1, the same id Init and
                // ReceiveContacts use for the main friend group.
                ReqFriendsOperationMessage msg = new ReqFriendsOperationMessage();
                msg.type = type;
                msg.targetPlayerId = playerId;
                msg.groupID = 1;//默认为好友组其中一个
                TCPConnection.instance.Send(msg.msgID, msg);

            }
        }

        /// <summary>
        /// 创建私聊（添加到最近列表）
        /// </summary>
        /// <param name="playerId"></param>
        public void RequestCreateAPrivateChat(long playerId)
        {
            // Adds the target to the server's recent list; recentFriendsList itself is not touched
            // and only changes when a new recent list is received.
            var msg = new ReqFriendsAddLateMessage();
            msg.targetPlayerId = playerId;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// A player counts as a friend when found in the main group or in any custom group; the
        /// blacklist and enemy groups are not searched. Each call is a linear scan, and mainContact
        /// must be non-null, which Init provides.
        /// </summary>
        public bool IsFriend(long playerId)
        {
            var friendlist = mainContact.friendList;
            foreach (FriendItem mitem in friendlist)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    return true;
                }
            }
            foreach (ContactGroupItem groupitem in otherContacts.Values)
            {
                foreach (FriendItem friendItem in groupitem.friendList)
                {
                    if (friendItem.targetItem.playerId == playerId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true with groupId set to the owning group's id, or false with groupId left at 0.
        /// The enemy group is never searched, so a player who appears only there yields false.
        /// </summary>
        private bool FindPlayerGroup(long playerId, out long groupId)
        {
            bool find = false;
            groupId = 0;
            var friendlist = mainContact.friendList;
            foreach (FriendItem mitem in friendlist)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    groupId = mainContact.targetItem.groupID;
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // Reached only when the main group had no match, so a player in both the main
                // group and the blacklist reports the main group id.
                var ingorelist = ingoreContact.friendList;
                foreach (FriendItem item in ingorelist)
                {
                    if (item.targetItem.playerId == playerId)
                    {
                        groupId = ingoreContact.targetItem.groupID;
                        find = true;
                        break;
                    }
                }
            }
            if (!find)
            {
                // Custom groups are visited in dictionary enumeration order.
                foreach (ContactGroupItem groupitem in otherContacts.Values)
                {
                    foreach (FriendItem friendItem in groupitem.friendList)
                    {
                        if (friendItem.targetItem.playerId == playerId)
                        {
                            groupId = groupitem.targetItem.groupID;
                            find = true;
                            break;
                        }
                    }
                }
            }
            return find;
        }

        /// <summary>
        /// 请求添加新的分组
        /// </summary>
        /// <param name="groupName">组名字（1~20汉字）</param>
        /// <param name="playerIdList">好友Id 数组</param>
        public void RequestGroupNew(string groupName, List<long> playerIdList)
        {
            // Each id is copied into the message's repeated playerId field. An empty list sends a
            // group with no members, and a null list throws at the foreach.
            ReqAddFeriendsGroupMessage msg = new ReqAddFeriendsGroupMessage();
            msg.groupName = groupName;
            foreach (long id in playerIdList)
            {
                msg.playerId.Add(id);
            }
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 请求分组编辑
        /// </summary>
        /// <param name="groupId">需要编辑组Id</param>
        /// <param name="addPlayerId">此次编辑添加的其他玩家好友</param>
        /// <param name="reducePlayerId">此次编辑删除的其他玩家好友</param>
        /// <param name="newGroupName">自定义组名</param>
        public void RequestGroupEdit(long groupId, List<long> addPlayerId, List<long> reducePlayerId, string newGroupName)
        {
            // Both lists are copied as given, so the caller passes only this edit's changes:
            // players to add and players to remove. The group name is sent on every edit, together
            // with those changes.
            ReqUpdateFeriendsGroupMessage msg = new ReqUpdateFeriendsGroupMessage();
            msg.moveGroupID = groupId;
            foreach (long id in addPlayerId)
            {
                msg.newPlayerId.Add(id);
            }
            foreach (long id in reducePlayerId)
            {
                msg.reducePlayerId.Add(id);
            }
            msg.groupName = newGroupName;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 删除组
        /// </summary>
        /// <param name="groupId">需要删除的组的Id</param>
        public void RequestGroupDelete(long groupId)
        {
            // Nothing is sent until the confirmation dialog invokes its callback. The local
            // otherContacts entry stays until ReceiveDeleteGroup is called.
            UITipsPanel.DoSimple("确认删除分组？", true, (status) =>
                          {
                              ReqDelFeriendsGroupMessage msg = new ReqDelFeriendsGroupMessage();
                              msg.moveGroupID = groupId;
                              TCPConnection.instance.Send(msg.msgID, msg);
                          });
        }

        /// <summary>
        /// 查找玩家
        /// </summary>
        /// <param name="searchName">查找名字</param>
        public void RequestSearchPlayer(string searchName)
        {
            ReqSearchPlayerMessage msg = new ReqSearchPlayerMessage();
            // Leading and trailing whitespace is trimmed before sending; a null searchName throws
            // here.
            msg.searchName = searchName.Trim();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        #endregion 网络请求

        #region 服务器推送的请求

        /// <summary>
        /// 收到删除好友组
        /// </summary>
        /// <param name="groupId">需要被删除的好友Id</param>
        public void ReceiveDeleteGroup(long groupId)
        {
            // Only custom groups are stored in otherContacts, so ids 1 to 3 and unknown ids leave
            // the cache unchanged.
            if (otherContacts.ContainsKey(groupId))
            {
                otherContacts.Remove(groupId);
            }
        }

        /// <summary>
        /// 收到最近联系人列表
        /// </summary>
        /// <param name="friendList">好友列表</param>
        public void ReceiveRecentContacts(List<Friends> friendList)
        {
            // Merges rather than replaces. A cached FriendItem for a returned player is kept and
            // only its targetItem is swapped, so per-item state such as newMessageCount survives a
            // refresh. existHashSet records every id in the reply so the pass below can drop
            // contacts the server no longer lists.
            HashSet<long> existHashSet = new HashSet<long>();

            foreach (Friends messageItem in friendList)
            {
                bool alreayHas = false;
                //已经存在
                foreach (FriendItem item in recentFriendsList)
                {
                    if (item.targetItem.playerId == messageItem.playerId)
                    {
                        item.targetItem = messageItem;
                        alreayHas = true;
                        break;
                    }
                }
                if (!alreayHas)
                {
                    recentFriendsList.Add(new FriendItem(messageItem));
                }
                //服务器不再做去重处理
                if (!existHashSet.Contains(messageItem.playerId))
                {
                    existHashSet.Add(messageItem.playerId);
                }
                else
                {
                    Debug.Log("最近联系人列表里有重复ID");
                }

            }
            // Walks backwards so RemoveAt does not shift indexes still to be visited. Example:
            // cached ids 5 and 7 with a reply of 7 and 9 leave 7 (updated) and 9 (new), and 5 is
            // removed.
            for (int i = recentFriendsList.Count - 1; i >= 0; i--)
            {
                if (!existHashSet.Contains(recentFriendsList[i].targetItem.playerId))
                {
                    recentFriendsList.RemoveAt(i);
                }
            }
            // The order comes from FriendItem's default comparison, the same one used after each
            // chat update.
            recentFriendsList.Sort();
        }

        /// <summary>
        /// 收到联系人列表
        /// </summary>
        /// <param name="contactsList">联系人列表</param>
        public void ReceiveContacts(List<FriendsContacts> contactsList)
        {
            // Custom groups are rebuilt on every reply, so a group missing from the reply
            // disappears. The three fixed groups keep their objects and only have their friend
            // lists updated. Ids 1, 2 and 3 select the main, blacklist and enemy groups; any other
            // id becomes a custom group keyed by that id.
            otherContacts.Clear();
            foreach (FriendsContacts contact in contactsList)
            {
                if (contact.groupID == 1)//主分组
                {
                    // Init already creates this group, so this branch only runs if Init did not.
                    // The header text is then set locally instead of being taken from the reply.
                    if (mainContact == null)
                    {
                        mainContact = new ContactGroupItem(contact);
                        mainContact.targetItem.groupingName = "我的好友";//头部描述
                    }
                    mainContact.UpdateFriendList(contact.friendsList, (int)contact.groupID);
                }
                else if (contact.groupID == 2)//黑名单
                {
                    if (ingoreContact == null)
                    {
                        ingoreContact = new ContactGroupItem(contact);
                        ingoreContact.targetItem.groupingName = "黑名单";//头部描述
                    }
                    ingoreContact.UpdateFriendList(contact.friendsList, (int)contact.groupID);
                }
                else if (contact.groupID == 3)//仇人
                {
                    if (enemyContact == null)
                    {
                        enemyContact = new ContactGroupItem(contact);
                        enemyContact.targetItem.groupingName = "我的仇人";//头部描述
                    }
                    enemyContact.UpdateFriendList(contact.friendsList, (int)contact.groupID);
                }
                else
                {
                    // The dictionary was just cleared, so this check only matters when one reply
                    // lists the same custom group id twice. The later entry's friends are then
                    // passed to the same item.
                    if (!otherContacts.ContainsKey(contact.groupID))
                    {
                        otherContacts.Add(contact.groupID, new ContactGroupItem(contact));
                    }
                    otherContacts[contact.groupID].UpdateFriendList(contact.friendsList, (int)contact.groupID);
                }
            }
        }

        /// <summary>
        /// 收到搜索结果
        /// </summary>
        /// <param name="friendList">搜索结果列表</param>
        /// <param name="type">1.没有找到 2.推荐好友 3.查找到的玩家</param>
        public void ReceiveSearchResultList(List<Friends> friendList, int type)
        {
            // A recommendation reply with no players shows a floating tip. The cached results are
            // still replaced below, so an empty reply also clears the earlier results.
            if (type == 2 && friendList.Count == 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(44));
            }
            // type is stored as given, using the 1 to 3 codes in the summary, and
            // GetSearchResultType returns it.
            searchResultData.resultType = type;
            searchResultData.searchFriendResultList.Clear();
            foreach (Friends item in friendList)
            {
                searchResultData.searchFriendResultList.Add(new FriendItem(item));
            }
            searchResultData.searchFriendResultList.Sort();
        }

        /// <summary>
        /// 获得申请列表
        /// </summary>
        /// <param name="auditList">申请列表</param>
        public void ReceiveAuditResultList(List<Friends> auditList)
        {
            // Applications are replaced wholesale on each reply, unlike the merge used for recent
            // contacts.
            auditFriendList.Clear();
            foreach (Friends item in auditList)
            {
                auditFriendList.Add(new FriendItem(item));
            }
            auditFriendList.Sort();
        }
        #endregion 服务器推送的消息

        #region 提供给其他模块使用的服务接口

        /// <summary>
        /// 获得好友申请列表
        /// </summary>
        /// <returns></returns>
        public List<FriendItem> GetAuditList()
        {
            // Returns the field itself, so callers see later updates, and any change a caller
            // makes alters the cache.
            return auditFriendList;
        }
        /// <summary>
        /// 获得好友联系人列表
        /// </summary>
        /// <returns></returns>
        public List<FriendItem> GetRecentList()
        {
            return recentFriendsList;
        }

        /// <summary>
        /// 获取搜索结果
        /// </summary>
        /// <returns></returns>
        public List<FriendItem> GetSearchResultList()
        {
            return searchResultData.searchFriendResultList;
        }

        /// <summary>
        /// 获得搜索结果列表的来源类型
        /// </summary>
        /// <returns></returns>
        public int GetSearchResultType()
        {
            return searchResultData.resultType;
        }

        /// <summary>
        /// 获得当前选中的对象 
        /// </summary>
        /// <returns></returns>
        public FriendItem GetCurrentSelelct()
        {
            return currentFriendSelect;
        }

        /// <summary>
        /// 获得主分组
        /// </summary>
        /// <returns></returns>
        public ContactGroupItem GetMainContact()
        {
            return mainContact;
        }

        /// <summary>
        /// 获得黑名单列表
        /// </summary>
        /// <returns></returns>
        public ContactGroupItem GetIngoreContact()
        {
            return ingoreContact;
        }

        public ContactGroupItem GetEnemyContact()
        {
            return enemyContact;
        }

        /// <summary>
        /// 检测当前id是否是黑名单中的id
        /// </summary>
        /// <param name="playerId"></param>
        /// <returns></returns>
        public bool IsIngoreId(long playerId)
        {
            // Linear search of the blacklist only; ingoreContact must be non-null, which Init
            // provides.
            bool succeed = false;
            foreach (FriendItem mitem in ingoreContact.friendList)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    succeed = true;
                    break;
                }
            }
            return succeed;
        }

        /// <summary>
        /// 获得其他分组列表
        ///  key 为组Id 从1开始
        /// </summary>
        /// <returns></returns>
        public Dictionary<long, ContactGroupItem> GetOtherContactList()
        {
            return otherContacts;
        }

        /// <summary>
        /// 通过组id获得其他分组
        /// </summary>
        /// <param name="id">组Id</param>
        /// <returns></returns>
        public ContactGroupItem GetContactByGroupId(long id)
        {
            // Logs and returns null for any id not in otherContacts, including the fixed ids 1 to
            // 3, so callers must check for null.
            if (!otherContacts.ContainsKey(id))
            {
                Debug.Log("检查好友分组数据");
                return null;
            }
            else
            {
                return otherContacts[id];
            }
        }

        /// <summary>
        /// 收到聊天信息（模块独立，不建议引用其他管理类对象）
        /// </summary>
        /// <param name="playerId">好友Id</param>
        /// <param name="hasNewMessage">是否显示角标</param>
        private void OnChatNewMessage(long playerId, bool hasNewMessage)
        {
            //recentFriendsList 对比 id 
            foreach (FriendItem item in recentFriendsList)
            {
                // Only players already in recentFriendsList are tracked. A message from anyone
                // else changes no count and raises no event, though the list is still re-sorted
                // below.
                if (item.targetItem.playerId == playerId)
                {
                    if (hasNewMessage)
                    {
                        // Each new message adds one to the unread count, clamped at
                        // GameDefine.CHAT_FRIEND_COLUMN_MAX, so a count already at the cap stays
                        // there. hasNewMessage false resets the count to 0.
                        item.newMessageCount = Mathf.Clamp(item.newMessageCount + 1, 0, GameDefine.CHAT_FRIEND_COLUMN_MAX);
                    }
                    else
                    {
                        item.newMessageCount = 0;
                    }
                    // Raised after the count changes, so listeners receive the player id and the
                    // new count; break stops at the first matching entry.
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Private_Chat_New_Message_Update, playerId, item.newMessageCount);
                    break;
                }
            }
            //更新排序
            recentFriendsList.Sort();
        }

        /// <summary>
        /// 通过名字搜索好友
        /// </summary>
        /// <param name="searchText">名字字符串</param>
        /// <param name="friendList">好友列表</param>
        /// <returns>0 找到名字字符串为空 1 找到在线好友 2 在线列表没找到在线好友 </returns>
        public int SearchFriendsByString(string searchText, out List<FriendItem> friendList)
        {
            // Result codes: 0 for a null, empty or whitespace query, with friendList left null. 1
            // when at least one friend matches. 2 when the query is valid but nothing matches,
            // with friendList empty rather than null. Only the main group is searched, using a
            // case-sensitive substring test on the nickname.
            int res = 1;
            friendList = null;
            if (string.IsNullOrWhiteSpace(searchText))
            {
                res = 0;
            }
            else
            {
                friendList = new List<FriendItem>();
                foreach (FriendItem mitem in mainContact.friendList)
                {
                    if (mitem.targetItem.userNickName.Contains(searchText))
                    {
                        friendList.Add(mitem);
                    }
                }
                if (friendList.Count == 0)
                {
                    res = 2;
                }
            }
            return res;
        }

        /// <summary>
        /// 请求仇人竞技
        /// </summary>
        /// <param name="targetPlayerId"></param>
        public void ReqEnemyExplore(int targetPlayerId)
        {
            // Takes targetPlayerId as an int, while most other requests here take long player ids.
            ReqEnemyExploreMessage msg = new ReqEnemyExploreMessage();
            msg.targetPlayerId = targetPlayerId;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 查看仇人后发送消除仇恨值请求
        /// </summary>
        /// <param name="playerid"></param>
        public void ReqClearHatred(int playerid)
        {
            ReqClearHatredMessage msg = new ReqClearHatredMessage();
            msg.targetPlayerId = playerid;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public void ReqIsRevenge(long targetid)
        {
            ReqIsRevengeMessage msg = new ReqIsRevengeMessage();
            msg.targetPlayerId = targetid;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public override void Init()
        {
            // Every collection is created here, and currentFriendSelect starts as a FriendItem
            // built from null rather than as null.
            recentFriendsList = new List<FriendItem>();
            otherContacts = new Dictionary<long, ContactGroupItem>();
            searchResultData = new FriendSearchResultData();
            currentFriendSelect = new FriendItem(null);
            auditFriendList = new List<FriendItem>();
            dicFriendSuggest=new Dictionary<long, int>();

            // The three fixed groups are created up front with ids 1, 2 and 3, so mainContact,
            // ingoreContact and enemyContact are non-null before the first contact list arrives.
            // ReceiveContacts later updates these same objects.
            FriendsContacts mainContactData = new FriendsContacts();
            FriendsContacts ingoreContactData = new FriendsContacts();
            FriendsContacts enemyContactData = new FriendsContacts();
            mainContactData.groupingName = "我的好友";
            mainContactData.groupID = 1;
            ingoreContactData.groupingName = "黑名单";
            ingoreContactData.groupID = 2;
            enemyContactData.groupingName = "我的仇人";
            enemyContactData.groupID = 3;
            mainContact = new ContactGroupItem(mainContactData);
            ingoreContact = new ContactGroupItem(ingoreContactData);
            enemyContact = new ContactGroupItem(enemyContactData);

            // These subscriptions pair with the removals in Dispose; removal matches on the same
            // method references.
            SingleInstance<GameEventManager>.Instance.AddEvent<long, bool>(GameEventEnum.Private_Chat_New_Message, OnChatNewMessage);
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Quest_Friend_Suggest, OnQuestFriendSuggest);
        }

        public void SuggestFriend(long playerId)//送他好友
        {
            // The request is sent only from the dialog callback, as operation type 1, add friend,
            // with the default group id 0.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010565),true, (status) =>
            {
                RequestFriendsOperation(1, playerId);
            });
        }

        public bool IsMainContact(long playerId)
        {
            foreach (FriendItem mitem in mainContact.friendList)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches the recent list, then the main group, then the blacklist, then enemies, and the
        /// first match wins. A recent contact's item is therefore returned even when the same
        /// player is also in a group. Custom groups are not searched, and null is returned when
        /// nothing matches.
        /// </summary>
        public FriendItem GetPerson(long playerId)
        {
            //先看最近
            foreach (FriendItem mitem in recentFriendsList)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    return mitem;
                }
            }
            //再看好友
            foreach (FriendItem mitem in mainContact.friendList)
            {
                if (mitem.targetItem.playerId == playerId)
                {
                    return mitem;
                }
            }

            //黑名单
            foreach (FriendItem item in ingoreContact.friendList)
            {
                if (item.targetItem.playerId == playerId)
                {
                    return item;
                }
            }

            //仇人也找找
            foreach (FriendItem item in enemyContact.friendList)
            {
                if (item.targetItem.playerId == playerId)
                {
                    return item;
                }
            }
            return null;
        }

        public void RequestSearchPlayerShortCutMessage()
        {
            // The request carries no fields.
            ReqSearchPlayerShortCutMessage msg = new ReqSearchPlayerShortCutMessage();
           
            TCPConnection.instance.Send(msg.msgID, msg);
        }
        #endregion 提供给其他模块使用的服务接口

        /// <summary>
        /// 移除监听
        /// </summary>
        public override void Dispose()
        {
            // Removes the handlers added in Init; the cached lists themselves are left in place.
            SingleInstance<GameEventManager>.Instance.RemoveEvent<long, bool>(GameEventEnum.Private_Chat_New_Message, OnChatNewMessage);
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Quest_Friend_Suggest, OnQuestFriendSuggest);
        }

        public override void Free()
        {
        }

        /// <summary>
        /// 更新主界面显示
        /// </summary>
        public void CheckRedData()
        {
            // A null info list returns early and leaves the existing red-point data untouched.
            List<TrackPointInfo> infos = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.Friend_Apply);
            if (infos == null)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            foreach (var info in infos)
            {
                // One red-point entry is added for each tracked info whose valueB is set. The list
                // is still passed on when none are set, so an empty list reaches AddData.
                if (info.valueB)
                {
                    list.Add(new RedPointsDataManager.Red(RedType.ApplyFriend,string.Empty));
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Friend_Apply, list);
        }
        
        private void OnQuestFriendSuggest()//委托完成一次，队长累计三次则推荐加好友
        {
            // Counts quest completions per captain while the local player is in a team led by
            // someone else. The suggestion fires only when a captain's count reaches exactly 3,
            // and the count keeps rising afterwards. Example: completions under one captain give
            // counts 1, 2, 3, prompting on 3 and not on 4 or 5. Counts live only in this manager's
            // dictionary.
            if (TeamInfoManager.instance.HasJoinedTeam())
            {
                long id = TeamInfoManager.instance.GetSelfTeamInfo().captainId;
                if (id != MainCharacterBase.instance.mInfo.id)
                {
                    if (!dicFriendSuggest.ContainsKey(id))
                    {
                        dicFriendSuggest.Add(id, 0);
                    }

                    dicFriendSuggest[id]++;
                    if (dicFriendSuggest[id] == 3)
                    {
                        SuggestFriend(id);
                    }
                }
            }

        }
    }
}
