/*
 * Reply to LuckTurntableDrawRequest, holding the message kind, a list of integers in tag 2 and an
 * integer status in tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "LuckTurntableDrawResponse")]
    public class LuckTurntableDrawResponse : IExtensible
    {

        private MID _msgID = MID.LuckTurntableDrawRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.LuckTurntableDrawRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter, so decoding appends to this list rather than
        /// replacing it; reusing an instance for a second decode would keep the first result's
        /// entries. Each value is written unpacked, as one tag-2 varint per element, in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _index = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> index
        {
            get { return _index; }
        }

        private int _status;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
