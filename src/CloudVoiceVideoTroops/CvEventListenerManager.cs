/*
 * Keeps one static table from each CvListenerEven code to a multicast Callback<Object> chain.
 * AddListener and RemoveListener change the table under a lock on it. Invoke runs the chain for
 * one code with a single argument, and UnInit empties the table. Once a code's last handler is
 * removed its entry is gone, so Invoke then does nothing for that code.
 */
using System;
using System.Collections.Generic;

//listener事件
namespace CloudVoiceVideoTroops
{
    /// <summary>
    /// The codes come in three groups: 0 to -11, then -100 to -107, then -200 alone.
    /// </summary>
    public enum CvListenerEven
    {
        //音视频
                      CVV_ERR_OK = 0,
                     CVV_ERR_FAILED = -1,
                     CVV_ERR_STOP = -2,
                     CVV_ERR_INVALIDARG = -3,
                     CVV_ERR_OUTOFMEMORY = -4,
                     CVV_ERR_INVALIDSDK = -5,
                     CVV_ERR_USER_INROOM = -6,
                     CVV_ERR_USER_NOINROOM = -7,
                     CVV_ERR_USER_NOLOGIN = -8,
                     CVV_ERR_USER_NOINIT = -9,
                     CVV_ERR_USER_HAVEINIT = -10,
                     CVV_ERR_USER_HAVELOGIN = -11,

                     CVV_ERR_AV_ROOMFULL = -100,
                     CVV_ERR_AV_SELFINROOM = -101,
                     CVV_ERR_AV_TARGETINROOM = -102,
                     CVV_ERR_AV_SESSIONCANCEL = -103,
                     CVV_ERR_AV_PEERREJECT = -104,
                     CVV_ERR_AV_PEERNOREPLY = -105,
                     CVV_ERR_AV_REINVITE = -106,
                     CVV_ERR_AV_OPPONENTHANGUP = -107,

                     CVV_ERR_RTC_EXIST = -200
    }

    public static class CvEventListenerManager
    {
        private static Dictionary<CvListenerEven, Delegate> mProtocolEventTable = new Dictionary<CvListenerEven, Delegate>();

        public static void AddListener(CvListenerEven protocolEnum, Callback<Object> kHandler)
        {
            lock (mProtocolEventTable)
            {
                // A new code first gets a null slot so that the indexer read on the next line
                // cannot throw. Delegate.Combine treats null as empty, so the first handler
                // becomes the whole chain.
                if (!mProtocolEventTable.ContainsKey(protocolEnum))
                {
                    mProtocolEventTable.Add(protocolEnum, null);
                }
                // If the same handler is added twice it sits in the chain twice and runs twice per
                // Invoke.
                mProtocolEventTable[protocolEnum] = (Callback<Object>)Delegate.Combine((Callback<Object>)(mProtocolEventTable[protocolEnum]), kHandler);
            }
        }

        public static void RemoveListener(CvListenerEven protocolEnum, Callback<Object> kHandler)
        {
            lock (mProtocolEventTable)
            {
                if (mProtocolEventTable.ContainsKey(protocolEnum))
                {
                    // Delegate.Remove drops only the last matching occurrence, so a handler that
                    // was added twice needs two removes.
                    mProtocolEventTable[protocolEnum] = (Callback<Object>)Delegate.Remove((Callback<Object>)(mProtocolEventTable[protocolEnum]), kHandler);
                    // The key is deleted once the chain is empty, so no entry is left holding a
                    // null chain.
                    if (mProtocolEventTable[protocolEnum] == null)
                    {
                        mProtocolEventTable.Remove(protocolEnum);
                    }
                }
            }
        }

        public static void Invoke(CvListenerEven protocolEnum, Object arg1)
        {
            Delegate eventDelegate;
            try
            {
                if (mProtocolEventTable.TryGetValue(protocolEnum, out eventDelegate))
                {
                    Callback<Object> callback = (Callback<Object>)eventDelegate;
                    if (callback != null)
                    {
                        callback(arg1);
                    }
                }
            }
            catch (Exception ex)
            {
                // A handler that throws is logged here, and the handlers after it in the chain do
                // not run for this call.
                UnityEngine.Debug.LogException(ex);
            }
        }

        public static void UnInit()
        {
            mProtocolEventTable.Clear();
        }
    }
}
