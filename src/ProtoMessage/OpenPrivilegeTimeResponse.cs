/*
 * Reply message with three float values and an end time. Tags 2, 3 and 5 are 32-bit floats, tag 4
 * is a signed 64-bit varint, and tag 1 is the message kind.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "OpenPrivilegeTimeResponse")]
    public class OpenPrivilegeTimeResponse : IExtensible
    {

        private MID _msgID = MID.OpenPrivilegeTimeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.OpenPrivilegeTimeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// FixedSize stores the float as four raw bytes after its tag. A value of 0.0 equals the
        /// DefaultValue and is skipped, so zero and a missing tag decode alike.
        /// </summary>
        private float _openPrivilegeExp;
  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "openPrivilegeExp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
        public float openPrivilegeExp
        {
            get { return _openPrivilegeExp; }
            set { _openPrivilegeExp = value; }
        }

        private float _openPrivilegeHurt;
   
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "openPrivilegeHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
        public float openPrivilegeHurt
        {
            get { return _openPrivilegeHurt; }
            set { _openPrivilegeHurt = value; }
        }

        /// <summary>
        /// Signed varint over 64 bits. Negative values take ten bytes, and zero is omitted.
        /// </summary>
        private long _endTime;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// Uses tag 5, which follows the end time's tag 4 even though this field is declared last.
        /// Like the other floats it is four fixed bytes, and any nonzero value, however small, is
        /// written.
        /// </summary>
        private float _openPrivilegeHurthurtReduction;
   
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "openPrivilegeHurthurtReduction", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
        public float openPrivilegeHurthurtReduction
        {
            get { return _openPrivilegeHurthurtReduction; }
            set { _openPrivilegeHurthurtReduction = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
