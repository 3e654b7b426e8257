/*
 * Encodes a reply that carries a mapId under tag 2, after its ID under tag 1. Both members are
 * optional with defaults matching their initial values, so an unchanged reply encodes as zero
 * bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::ProtoBuf.ProtoContract(Name = @"EnterMapLoadFinshResponse")]
    [Serializable]
    public class EnterMapLoadFinshResponse : global::ProtoBuf.IExtensible
    {
        public EnterMapLoadFinshResponse() {}
        
        /// <summary>
        /// Starts as MID.EnterMapLoadFinshRes, equal to its DefaultValue, so it is written only
        /// when changed. The receiver's constructor restores it.
        /// </summary>
        private MID _msgID = MID.EnterMapLoadFinshRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.EnterMapLoadFinshRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A mapId of 0 is not written, so 0 and "not sent" look the same to a reader. For example,
        /// mapId 12 is sent as 0x10 0x0C.
        /// </summary>
        private int _mapId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
