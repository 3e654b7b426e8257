/*
 * Carries an AbsInfo record and a list of long objectId values under MID.ReviseObjectReq as a
 * protobuf-net contract.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReviseObjectRequest")]
    public class ReviseObjectRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReviseObjectReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReviseObjectReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless set, and not written while null. A missing field 2 reads back as null.
        /// </summary>
        private AbsInfo _absInfos = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"absInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AbsInfo absInfos
        {
            get { return _absInfos; }
            set { _absInfos = value; }
        }
        /// <summary>
        /// Not packed, so each id is its own field 3 entry: ids 7 and 9 are written as 0x18 0x07
        /// 0x18 0x09. On read, protobuf-net appends them to this list in that order.
        /// </summary>
        private readonly List<long> _objectId = new List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"objectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> objectId
        {
            get { return _objectId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
