/*
 * Request message with two fields: the fixed request ID at tag 1 and a long exploreId at tag 2. A
 * caller only needs to set exploreId before serializing, because msgID already holds
 * PetExploreReceivePrizeReq. Unknown tags met while reading are stored in the extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetExploreReceivePrizeRequest")]
    public class PetExploreReceivePrizeRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetExploreReceivePrizeReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetExploreReceivePrizeReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// An exploreId of 0 matches the default and is not written, so the receiver sees it as
        /// absent.
        /// </summary>
        private long _exploreId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exploreId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long exploreId
        {
            get { return _exploreId; }
            set { _exploreId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
