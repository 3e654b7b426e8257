/*
 * Nested record with integer levelId, starId and pos, a long exp and a list of GodSkillInfo; it
 * has no msgID, and GodInfoResponse holds a list of these.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GodPosInfo")]
    public class GodPosInfo : IExtensible
    {
        /// <summary>
        /// Fields 1 to 4 are optional with default 0, so any that are zero are omitted and read
        /// back as zero when absent.
        /// </summary>
        private int _levelId;
        private int _starId;
        private int _pos;
        private long _exp;
        /// <summary>
        /// Getter-only, so decoding appends skills here; each GodSkillInfo goes out as its own
        /// field-5 submessage.
        /// </summary>
        private readonly List<GodSkillInfo> _info = new List<GodSkillInfo>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="levelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int levelId
        {
            get { return _levelId; }
            set { _levelId = value; }
        }

        [ProtoMember(2, IsRequired=false, Name="starId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }

        [ProtoMember(3, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// exp is the only 64-bit field here; a value like 1000 takes two varint bytes, 0xE8 0x07,
        /// after key 0x20.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        [ProtoMember(5, Name="info", DataFormat=DataFormat.Default)]
        public List<GodSkillInfo> info
        {
            get { return _info; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
