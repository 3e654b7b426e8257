/*
 * Builds a request of a fixed message ID and two ints, configId and type, under tags 2 and 3. Its
 * fields match the first three of LianXianLuGetAwardResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuGetAwardRequest")]
    public class LianXianLuGetAwardRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matching initializer and DefaultValue mean tag 1 is skipped while msgID is untouched;
        /// the receiving side gets it back from the initializer.
        /// </summary>
        private MID _msgID = MID.LianXianLuGetAwardReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LianXianLuGetAwardReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _configId;
        /// <summary>
        /// Zero is the default, so configId 0 is not sent and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private int _type;
        /// <summary>
        /// Same rule as configId: type 0 is omitted. A request with both ints at 0 and msgID
        /// unchanged encodes to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
