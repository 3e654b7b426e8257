/*
 * Returns a list of Person_Button_Type values for a playerId. No packed option is set, so the enum
 * list is written as repeated varints with one tag per entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberPanelInfoResponse")]
    public class MemberPanelInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MemberPanelInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MemberPanelInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero is skipped on the wire.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Each enum entry is encoded through its underlying integer value. The list is created
        /// once and filled in place on decoding, so it reads as empty rather than null when field 3
        /// is missing.
        /// </summary>
        private readonly List<Person_Button_Type> _type = new List<Person_Button_Type>();
        [global::ProtoBuf.ProtoMember(3, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<Person_Button_Type> type
        {
            get { return _type; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
