/*
 * Reply message reporting a list of model ids, an open flag and an end time, each on its own tag
 * after the message kind in tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "OpenPrivilegeResponse")]
    public class OpenPrivilegeResponse : IExtensible
    {

        private MID _msgID = MID.OpenPrivilegeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.OpenPrivilegeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Repeated int field with a getter only, so the list is never null and decoding appends to
        /// it. Each id is written as its own unpacked tag-2 varint, so duplicates and order are
        /// kept as sent.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _modelId = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> modelId
        {
            get { return _modelId; }
        }

        private bool _isOpen;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        /// <summary>
        /// A 64-bit signed varint. Zero is the DefaultValue, so an absent tag and an explicit zero
        /// read the same.
        /// </summary>
        private long _endTime;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
