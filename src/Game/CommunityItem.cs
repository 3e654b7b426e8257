/*
 * Wraps friend and contact-group protocol records for sorted display. FriendItem pairs a friend
 * with an unread message count and ranks it by a category built from online state and unread
 * messages. ContactGroupItem rebuilds its friend list from a raw list, counts online members and
 * sorts the result by that rank.
 */
using ProtoMessage;
using System.Collections.Generic;

namespace Game
{
    public class FriendItem : System.IComparable<FriendItem>
    {
        public FriendItem(Friends item)
        {
            targetItem = item;
        }
        /// <summary>
        /// Unread message count; any value above zero puts the friend in one of the unread
        /// categories.
        /// </summary>
        public int newMessageCount = 0;

        public Friends targetItem;

        /// <summary>
        /// The four checked branches cover every mix of online state and unread count, giving each
        /// its own category whose int value becomes the sort key.
        /// </summary>
        public int Priority
        {
            get
            {
                //标题处理
                if (targetItem.online_state && newMessageCount > 0)
                {
                    return (int)LogicPriority.cat1;
                }
                else if (!targetItem.online_state && newMessageCount > 0)
                {
                    return (int)LogicPriority.cat3;
                }
                else if (targetItem.online_state && newMessageCount <= 0)
                {
                    return (int)LogicPriority.cat2;
                }               
                else if (!targetItem.online_state && newMessageCount <= 0)
                {
                    return (int)LogicPriority.cat4;
                }

                return (int)LogicPriority.cat5;             
            }
            private set
            {
            }
        }

        /// <summary>
        /// Compares the category ints, so List.Sort orders friends by ascending enum value.
        /// </summary>
        public int CompareTo(FriendItem other)
        {
            return Priority.CompareTo(other.Priority);
        }
    }

    public class ContactGroupItem : System.IComparable<ContactGroupItem>
    {
        public ContactGroupItem(FriendsContacts item)
        {
            targetItem = item;
        }

        public List<FriendItem> friendList = new List<FriendItem>();
        public FriendsContacts targetItem;
        public int onlineCount = 0;
        public int totalCount = 0;
        public bool isOpen = false;
        public int grounpID = 0;
        /// <summary>
        /// Groups are ordered by their name string through string.CompareTo.
        /// </summary>
        public int CompareTo(ContactGroupItem other)
        {
            return this.targetItem.groupingName.CompareTo(other.targetItem.groupingName);
        }

        /// <summary>
        /// Rebuilds the list on each call. For the hate group only friends with beKilledNum above
        /// zero are kept and onlineCount stays 0; otherwise every friend is kept and online ones
        /// are counted. For example, 5 friends of whom 2 have kills give totalCount 2 in the hate
        /// group and 5 elsewhere.
        /// </summary>
        public void UpdateFriendList(List<Friends> list, int grounpid)
        {
            friendList.Clear();
            onlineCount = 0;
            foreach (Friends item in list)
            {
                if (grounpid == (int)FriendListEnumType.HATE)//查找仇恨群组
                {
                    if (item.beKilledNum > 0) {
                        friendList.Add(new FriendItem(item));
                    }
                }
                else {
                    friendList.Add(new FriendItem(item));
                    if (item.online_state)
                    {
                        ++onlineCount;
                    }
                }             
            }

            this.grounpID = grounpid;
            this.totalCount = friendList.Count;
            friendList.Sort();
        }
    }
}
