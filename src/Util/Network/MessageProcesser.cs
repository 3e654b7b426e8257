/*
 * Queues incoming messages and handles them on the caller's Update. AddMessage adds to a SwapList,
 * and Update swaps, processes each waiting message, then returns it to its pool and clears the
 * batch.
 */
using Util.Network.NetWorkMessage;
using Util.Pool;


namespace Util.Network
{
    public class MessageProcesser : SingleInstance.SingleInstance<MessageProcesser>
    {
        private int m_count;

        private SwapList<MessageBase> m_list;

        public MessageProcesser()
        {
            m_list = new SwapList<MessageBase>();
        }

        public void Update()
        {
            m_list.Swap();
            MessageBase[] data = m_list.GetWaitingData();
            if (data == null || data.Length == 0)
            {
                return; // no item
            }
            // Counts only Updates that found at least one message.
            this.m_count++;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != null)
                {
                    data[i].process();
                    // The message goes back to its pool right after process, so a handler must not
                    // keep a reference to it past process.
                    data[i].PoolUnInitObject();
                }
            }
            m_list.ClearWaitingData();//清空数据
        }

        public void AddMessage(MessageBase message)
        {
            m_list.Add(message);
        }
    }
}
