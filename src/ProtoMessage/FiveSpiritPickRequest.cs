/*
 * Protobuf-net request message tagged FiveSpiritPickReq that names one spirit by a 64-bit id. Both
 * fields are optional and omitted while they hold their defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritPickRequest")]
    public class FiveSpiritPickRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so it is omitted unless changed and supplied by this
        /// initializer on read.
        /// </summary>
        private MID _msgID = MID.FiveSpiritPickReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritPickReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _id;
        /// <summary>
        /// Tag 2 is a 64-bit varint. An id of 0 is the default and is never sent, so it cannot be
        /// told from an unset id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
