/*
 * Runs deferred callbacks without coroutines. BaseAsyncOperation pairs a completion test with an
 * action, and AsyncOperationManager polls each registered operation once per FixedUpdate, calling
 * Finish and dropping the operation once Check returns true. New operations are buffered and
 * merged at the start of the next tick, and removals requested while the loop runs are held until
 * it ends, so the working list never changes mid-iteration. ThreadAsyncOperation instead hands its
 * work to the ThreadPoolManager singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using Util.Resources;
using Util.Network;
using Util.Thread;

namespace Util
{
    public class BaseAsyncOperation : IAsyncOperation
    {
        Func<bool> m_check = null;
        Action m_finish = null;
        public BaseAsyncOperation(Func<bool> check, Action finish)
        {
            m_check = check;
            m_finish = finish;
        }

        public bool Check()
        {
            // A missing check counts as already complete, so such an operation finishes on the
            // first tick after it has been merged.
            return null == m_check ? true : m_check();
        }

        public void Finish()
        {
            if (null != m_finish)
                m_finish();
        }
    }

    public class AsyncOperationManager : MonoSingleInstanceDontDestroy<AsyncOperationManager>
    {
        List<IAsyncOperation> m_working = null;
        List<IAsyncOperation> m_remove = null;
        /// <summary>
        /// Buffer for Add, merged into m_working at the start of FixedUpdate, so an operation added
        /// from inside a Check or Finish waits until the next tick.
        /// </summary>
        List<IAsyncOperation> m_addwaiting = null;

        /// <summary>
        /// True only while FixedUpdate walks m_working; Remove reads it to defer removal rather
        /// than edit the list being iterated.
        /// </summary>
        bool m_workingState = false;
        protected override void Awake()
        {
            base.Awake();
            m_working = new List<IAsyncOperation>();
            m_remove = new List<IAsyncOperation>();
            m_addwaiting = new List<IAsyncOperation>();
        }

        public void Add(IAsyncOperation operation)
        {
            m_addwaiting.Add(operation);
        }

        public void Remove(IAsyncOperation operation)
        {
            // Already queued for removal this tick, so nothing more needs to be done.
            if (m_remove.Contains(operation))
                return;

            // An operation that has not been merged yet is simply taken out of the buffer.
            if (m_addwaiting.Contains(operation))
                m_addwaiting.Remove(operation);
            if (m_working.Contains(operation))
            {
                if (m_workingState)
                    m_remove.Add(operation);
                else
                    m_working.Remove(operation);
            }
        }

        void FixedUpdate()
        {
            if (m_addwaiting.Count > 0)
            {
                m_working.AddRange(m_addwaiting);
                m_addwaiting.Clear();
            }
            m_workingState = true;
            // The count is taken once; since Add never touches m_working directly, the list does
            // not change length during the loop.
            int count = m_working.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    var asyncOperation = m_working[i];

                    try
                    {
                        if (asyncOperation.Check())
                        {
                            asyncOperation.Finish();
                            // Queued rather than removed, so the indices stay valid for the rest
                            // of the loop.
                            m_remove.Add(asyncOperation);
                        }
                    }
                    catch (Exception e)
                    {
                        // An operation whose Check or Finish throws is dropped without another
                        // attempt, and the exception is logged.
                        Debug.LogException(e);
                        m_remove.Add(asyncOperation);
                    }
                }
            }

            m_workingState = false;

            // Removes everything that finished, failed or was explicitly removed this tick;
            // List.Remove ignores entries that are already gone, so duplicates do no harm.
            count = m_remove.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    var asyncOperation = m_remove[i];
                    m_working.Remove(asyncOperation);
                }
                m_remove.Clear();
            }
        }
    }



    public class ThreadAsyncOperation
    {
        public ThreadAsyncOperation(Action action, Action finish)
        {
            // Queues a single work item that runs action and then finish in that order; if action
            // throws, finish is not reached.
            SingleInstance<ThreadPoolManager>.instance.AddUserWork(()=> {
                action();
                finish();
            });
        }

        public ThreadAsyncOperation(Action action)
        {
            SingleInstance<ThreadPoolManager>.instance.AddUserWork(() => {
                action();
            });
        }
    }
}
