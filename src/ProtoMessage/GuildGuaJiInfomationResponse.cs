/*
 * Carries the reply to the matching request: its message identifier plus a single purchase flag.
 * Both are optional protobuf-net fields whose defaults are left off the wire.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildGuaJiInfomationResponse")]
    public class GuildGuaJiInfomationResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildGuaJiInfomationRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.GuildGuaJiInfomationRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Only true is encoded, as key 0x10 followed by 0x01. False equals the default, so a
        /// decoded false cannot be told apart from an omitted field.
        /// </summary>
        private bool _buyResult;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool buyResult
        {
            get { return _buyResult; }
            set { _buyResult = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
