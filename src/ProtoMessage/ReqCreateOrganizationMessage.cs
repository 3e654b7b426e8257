/*
 * Request to create an organization, carrying a target, a captainId, a level window (minLevel,
 * maxLevel), a maxNum, a reqType, team level and power, and an isAutoAgree flag. These are sent
 * with protobuf-net as fields 1 to 10. Numeric members go out as varints, and every member,
 * including the flag, is skipped when it holds its zero or false default. Nothing here checks that
 * minLevel is at most maxLevel or that counts are positive.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCreateOrganizationMessage")]
    public class ReqCreateOrganizationMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same value as its DefaultValue, so it stays off the wire, and the reader gets it from
        /// this initializer.
        /// </summary>
        private MID _msgID = MID.ReqCreateOrganization;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqCreateOrganization)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _target;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// A 64-bit id sent as a varint. Field 3 with wire type 0 gives key 0x18, so captainId =
        /// 300 is sent as 0x18 0xAC 0x02.
        /// </summary>
        private long _captainId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"captainId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long captainId
        {
            get { return _captainId; }
            set { _captainId = value; }
        }
        /// <summary>
        /// minLevel and maxLevel are independent ints, so minLevel = 10 with maxLevel = 5
        /// serializes without complaint.
        /// </summary>
        private int _minLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int minLevel
        {
            get { return _minLevel; }
            set { _minLevel = value; }
        }
        private int _maxLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        private int _maxNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxNum
        {
            get { return _maxNum; }
            set { _maxNum = value; }
        }
        private int _reqType;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private int _teamLevel;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"teamLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamLevel
        {
            get { return _teamLevel; }
            set { _teamLevel = value; }
        }
        /// <summary>
        /// A teamPower of 0 is omitted, so a team with zero power and one that never set the field
        /// look the same.
        /// </summary>
        private int _teamPower;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"teamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamPower
        {
            get { return _teamPower; }
            set { _teamPower = value; }
        }
        /// <summary>
        /// Encoded as a varint 0 or 1 under key 0x50. Only true is written, as 0x50 0x01, since
        /// false equals the default.
        /// </summary>
        private bool _isAutoAgree;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isAutoAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAutoAgree
        {
            get { return _isAutoAgree; }
            set { _isAutoAgree = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
