/*
 * Builds a map from integer message ID to message Builder by reflection. Finder scans the
 * executing assembly for non-abstract types in one namespace that expose a field named ID, and
 * calls the static GetBuilder on their base type. The constructor queues this scan on the thread
 * pool, and double-checked locking lets GetMessageBuilder either use the finished table or build
 * it on the calling thread. MessageFinder gives one shared MessageClassFinder bound to the
 * ProtoNetWorkMessage namespace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


using ProtoBuf;
using Util.Network.NetWorkMessage;
using Util.Pool;

namespace Util.Network
{
    //The finder for finder the class
    public class MessageClassFinder : Finder
    {
        public MessageClassFinder() : base("ProtoNetWorkMessage") { }
    }


    //The finder for finder the class
    public class MessageFinder : SingleInstance.SingleInstance<MessageClassFinder>
    {

    }

    /// <summary>
    /// 这是一个查找类(我无法找到一个准确的翻译)，查找类和ID对应的表
    /// </summary>
    public class Finder
    {
        /// <summary>
        /// volatile so a table published by the pool thread is visible to readers that skip the
        /// lock; it is assigned once, only after it is full.
        /// </summary>
        private volatile Dictionary<int, MessageBase.Builder> m_table;
        private readonly object m_lock = new object();
        private string m_name;
        public Finder(string name)
        {
            m_name = name;
            // 使用多线程防止游戏启动时卡顿
            SingleInstance.SingleInstance<Thread.ThreadPoolManager>.instance.AddUserWork(() =>
            {
                EnsureTable();
            });
            
        }

        private void EnsureTable()
        {
            // Outer test avoids the lock once the table exists; the inner test stops a thread that
            // waited on the lock from scanning a second time.
            if (m_table != null) return;
            lock (m_lock)
            {
                if (m_table != null) return;
                Dictionary<int, MessageBase.Builder> table;
                FindClassByID(m_name, out table);
                // Filled as a local and published only when complete, so no reader ever sees a
                // partly built dictionary.
                m_table = table;
            }
        }

        public void FindClassByID(string spaceName, out Dictionary<int, MessageBase.Builder> table)
        {
            //Get current assmembly information
            Assembly asm = Assembly.GetExecutingAssembly();
            table = new Dictionary<int, MessageBase.Builder>();
            Type[] types = asm.GetTypes();

            foreach (Type item in types)
            {
                if (item.Namespace == spaceName && !item.IsAbstract)
                {
                    FieldInfo[] fields = item.GetFields();
                    // GetBuilder is looked up on the direct base type, such as ProcesserBase<T,U>,
                    // and is static, which is why Invoke below passes null as the target.
                    MethodInfo getBuilderInfo = item.BaseType.GetMethod("GetBuilder");
                    if (fields.Length > 0)
                    {
                        for (int i = 0; i < fields.Length; i++)
                        {
                            FieldInfo field = fields[i];
                            if (field.Name == "ID")
                            {
                                MessageBase.Builder builder = getBuilderInfo.Invoke(null, null) as MessageBase.Builder;
                                // ID has to be a static int field, since GetValue(null) reads it
                                // without an instance; a later type with the same ID replaces the
                                // earlier entry.
                                table[(int)field.GetValue(null)] = builder;
                                break;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 根据消息ID返回消息体Builder
        /// </summary>
        /// <returns></returns>
        public MessageBase.Builder GetMessageBuilder(int msgType)
        {
            MessageBase.Builder builder;

            EnsureTable();
            // Unknown IDs leave builder null, so callers get null instead of an exception.
            m_table.TryGetValue(msgType, out builder);

            return builder;
        }
    }

}
