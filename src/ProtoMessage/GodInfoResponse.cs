/*
 * Response tagged GodInfoRes carrying a list of GodPosInfo entries, each of which nests its own
 * GodSkillInfo list, so one message holds two levels of lists.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GodInfoResponse")]
    public class GodInfoResponse : IExtensible
    {
        private MID _msgID = MID.GodInfoRes;
        /// <summary>
        /// Getter-only, so decoding appends GodPosInfo entries; each is written as a
        /// length-prefixed field-2 submessage and an empty list adds no bytes.
        /// </summary>
        private readonly List<GodPosInfo> _info = new List<GodPosInfo>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.GodInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="info", DataFormat=DataFormat.Default)]
        public List<GodPosInfo> info
        {
            get { return _info; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
