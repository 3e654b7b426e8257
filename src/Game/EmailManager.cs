/*
 * Caches the server's mail list and builds mail red points from it. RecieveEmailData replaces the
 * whole cache, keyed by mail id, and the Req methods only send TCP messages without changing local
 * state. CheckMailStateOnLoad reads the cache, and CheckRedData turns red-point track info into
 * email red-point entries.
 */
using Game;
using UnityEngine;
using System.Collections.Generic;
using Util.SingleInstance;
using Util.Network;
using ProtoMessage;
using Util;
using UIFrameWork;

namespace Game
{
    /// <summary>
    /// Flat copy of one server mail entry; goodsitem holds the same list reference as the message.
    /// </summary>
    public class MailDataItem
    {
        public long mailID;
        public long sendTime;
        public string title;
        public string sendName;
        public string content;
        public int state;
        public int attachmentState;
        public List<ItemAttribute> goodsitem;
    }

    public class EmailManager : BaseManager<EmailManager>
    {
        public int maxEmailCount;
        public Dictionary<long, MailDataItem> mailDataDic = new Dictionary<long, MailDataItem>();

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        public override void Init()
        {

        }

        /// <summary>
        /// Clears the cache first so that mails missing from the new list disappear. Dictionary.Add
        /// throws if the message repeats a mailID. maxEmailCount takes msg.number, not the number
        /// of entries copied.
        /// </summary>
        public void RecieveEmailData(ResMailListMessage msg)
        {
            mailDataDic.Clear();
            foreach (var item in msg.mailList)
            {
                MailDataItem _data = new MailDataItem();
                _data.mailID = item.mailID;
                _data.sendTime = item.sendTime;
                _data.title = item.title;
                _data.sendName = item.sendName;
                _data.content = item.content;
                _data.state = item.state;
                _data.attachmentState = item.attachmentState;
                _data.goodsitem = item.goodsitem;
                mailDataDic.Add(item.mailID, _data);
            }
            maxEmailCount = msg.number;
        }

        public void ReqMailListMessage()
        {
            ReqMailListMessage req = new ReqMailListMessage();
            TCPConnection.instance.Send(MID.ReqMailList, req);
        }

        public void ReqModifyMailMessage(int type, long targetid)
        {
            ReqModifyMailMessage req = new ReqModifyMailMessage();
            req.type = type;
            req.targetID = targetid;
            TCPConnection.instance.Send(MID.ReqModifyMail, req);
        }

        public void ReqCollectionMailMessage()
        {
            ReqCollectionMailMessage req = new ReqCollectionMailMessage();
            TCPConnection.instance.Send(MID.ReqCollectionMail, req);
        }

        public void ReqDeleteMailMessage()
        {
            ReqDeleteMailMessage req = new ReqDeleteMailMessage();
            TCPConnection.instance.Send(MID.ReqDeleteMail, req);
        }
        /// <summary>
        /// Returns true at the first mail whose state is 0 or whose attachmentState is 0; an empty
        /// cache returns false.
        /// </summary>
        public bool CheckMailStateOnLoad()
        {
            bool bHaveMail = false;
            foreach (MailDataItem item in mailDataDic.Values)
            {
                if (item.state == 0 || item.attachmentState == 0)
                {
                    bHaveMail = true;
                    break;
                }
            }
            return bHaveMail;
        }

        /// <summary>
        /// Returns early without touching red-point data when the track list is null. Every track
        /// point adds an unread entry keyed by valueL, and a valueI of 0 also adds an unreceived
        /// entry. For example, two points with valueI 0 and 1 produce three entries.
        /// </summary>
        public void CheckRedData()
        {
            List<TrackPointInfo> list = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.Email);
            if (list == null)
            {
                return;
            }
            List<RedPointsDataManager.Red> redList = new List<RedPointsDataManager.Red>();
            foreach (TrackPointInfo item in list)
            {
                if (item.valueI == 0)
                {
                    redList.Add(new RedPointsDataManager.Red(RedType.Email_UnRecieve, string.Empty));
                }
                redList.Add(new RedPointsDataManager.Red(RedType.Email_UnRead, item.valueL.ToString()));
            }

            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Email, redList);
        }
    }
}
