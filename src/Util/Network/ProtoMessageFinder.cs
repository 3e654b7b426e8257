/*
 * Waits for a response by ID. SetMsgById reads the message's public m_ProtoObj field by
 * reflection, then that object's msgID property, and stores the message in ResponeObj when its
 * string form equals MsgId. GetClasses lists every type in the executing assembly whose namespace
 * matches exactly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


using Util.Network.NetWorkMessage;


namespace Util.Network
{
    public class ProtoMessageFinder : SingleInstance.SingleInstance<ProtoMessageFinder>
    {
        public MessageBase ResponeObj { get; set; }
        public string MsgId { get; set; }

        public void SetMsgById(MessageBase obj)
        {
            // With no MsgId set, messages are ignored and ResponeObj keeps its old value.
            if (MsgId == null)
            {
                return;
            }
            FieldInfo info = obj.GetType().GetField("m_ProtoObj");
            if (info != null)
            {
                object protobase = info.GetValue(obj);
                PropertyInfo pi = protobase.GetType().GetProperty("msgID");
                if (pi != null)
                {
                    // Compared as strings, so a numeric msgID 12 matches MsgId "12"; a mismatch
                    // leaves ResponeObj as it was.
                    string resMsgId = pi.GetValue(protobase).ToString();
                    if (resMsgId == MsgId)
                    {
                        ResponeObj = obj;
                    }
                }
            }
        }
        public static List<Type> GetClasses(string nameSpace)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            List<Type> typeList = new List<Type>();

            foreach (Type type in asm.GetTypes())
            {
                // Exact match, so types in nested namespaces are not included.
                if (type.Namespace == nameSpace)
                {
                    typeList.Add(type);
                }
            }
            return typeList;
        }
    }
}
