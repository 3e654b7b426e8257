/*
 * Returns a userid, a PlayerBase list and an int beforeLoginJob on tags 2, 3 and 4, under message
 * id ResPlayerList. protobuf-net omits each scalar while it equals its DefaultValue of 0 and omits
 * the list while it is empty, so a fully default message writes no bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerListMessage")]
    public class ResPlayerListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPlayerList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPlayerList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A long varint; 0 is not written, and the reader sees 0 whether it was sent as 0 or left
        /// out.
        /// </summary>
        private long _userid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// Get-only; decoded PlayerBase entries are added to this instance in wire order.
        /// </summary>
        private readonly List<PlayerBase> _playerlist = new List<PlayerBase>();
        [global::ProtoBuf.ProtoMember(3, Name=@"playerlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerBase> playerlist
        {
            get { return _playerlist; }
        }
        /// <summary>
        /// A plain int varint with a default of 0; no range is enforced here.
        /// </summary>
        private int _beforeLoginJob;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beforeLoginJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int beforeLoginJob
        {
            get { return _beforeLoginJob; }
            set { _beforeLoginJob = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
