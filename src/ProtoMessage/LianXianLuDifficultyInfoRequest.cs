/*
 * Builds a request message that pairs a fixed message ID with one int, mapId. Because both fields
 * fall back to their initial values, a request with mapId 0 and the ID untouched encodes to zero
 * bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuDifficultyInfoRequest")]
    public class LianXianLuDifficultyInfoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue name the same MID, so tag 1 is omitted while msgID is
        /// unchanged. A reader that gets no tag 1 still sees this MID from the initializer.
        /// </summary>
        private MID _msgID = MID.LianXianLuDifficultyInfoReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LianXianLuDifficultyInfoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _mapId;
        /// <summary>
        /// A mapId of 0 is not written and reads back as 0, so 0 cannot be told apart from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
