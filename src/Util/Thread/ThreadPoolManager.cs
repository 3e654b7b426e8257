/*
 * Queues work on the .NET thread pool through the shared SingleInstance. A null action is accepted
 * and skipped when the item runs. The second overload passes o through as the callback's state.
 */
using System.Threading;
using System;
using Util.SingleInstance;

namespace Util.Thread
{
    public class ThreadPoolManager : SingleInstance<ThreadPoolManager>
    {
        public void AddUserWork(Action action)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
            {
                if (action != null)
                    action();
            }));
        }

        public void AddUserWork(Action<object> action, object o)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
            {
                if (action != null)
                    action(obj);
            }), o);
        }
    }
}
