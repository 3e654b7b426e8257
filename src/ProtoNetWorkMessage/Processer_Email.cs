/*
 * Handles the mail responses from the server. The mail list goes to EmailManager and then raises
 * an update event. Notice, modify, collect and delete responses are only re-raised as
 * GameEventManager events that carry the message. The list handler compares counts with the
 * manager's current data before it hands the new list over, so listeners can tell when mail has
 * been added.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ResMailListMessage : ProcesserBase<ResMailListMessage, Processer_ResMailListMessage>
    {
        public const int ID = 260002;
        /// <summary>
        /// Stays false until the first list message is processed, so the first list after this
        /// handler is created never raises Email_Count_Add.
        /// </summary>
        private bool hasInit = false;

        public Processer_ResMailListMessage() { }
        public override void process()
        {
            Dictionary<long, MailDataItem> currentMails = BaseManager<EmailManager>.instance.mailDataDic;
            // Counts are compared before RecieveEmailData is given the new message. For example, 3
            // stored mails and a list of 5 raise the event, while 5 and 5, or 5 and 4, do not.
            if (hasInit && currentMails != null && currentMails.Count < m_ProtoObj.mailList.Count)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Email_Count_Add);
            }
            hasInit = true;
            BaseManager<EmailManager>.instance.RecieveEmailData(m_ProtoObj);
            // Raised after the manager has received the data, so Email_Update listeners read the
            // new list.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Email_Update, m_ProtoObj);
        }
    }

    public class Processer_ResMailNoticeMessage : ProcesserBase<ResMailNoticeMessage, Processer_ResMailNoticeMessage>
    {
        public const int ID = 260009;
        private bool hasInit = false;

        public Processer_ResMailNoticeMessage() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Email_Notice, m_ProtoObj);
        }
    }

    public class Processer_ResModifyMailMessage : ProcesserBase<ResModifyMailMessage, Processer_ResModifyMailMessage>
    {
        public const int ID = 260004;
        public Processer_ResModifyMailMessage() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Email_Modify, m_ProtoObj);
        }
    }

    public class Processer_ResCollectionMailMessage : ProcesserBase<ResCollectionMailMessage, Processer_ResCollectionMailMessage>
    {
        public const int ID = 260006;
        public Processer_ResCollectionMailMessage() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Email_CollectAll, m_ProtoObj);
        }
    }

    public class Processer_ResDeleteMailMessage : ProcesserBase<ResDeleteMailMessage, Processer_ResDeleteMailMessage>
    {
        public const int ID = 260008;
        public Processer_ResDeleteMailMessage() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Email_DeleteAll, m_ProtoObj);
        }
    }
}
