/*
 * Defines the skill-update request body, with three varint integers after its MID. skillIdPut is
 * at field 2, skillIdOut at field 3 and grid at field 4. The matching response carries skillIdPut
 * and grid but no skillIdOut. Any of the three left at zero is not written, so a reader sees 0 for
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSkillUpdateRequest")]
    public class FaBaoSkillUpdateRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left off the wire while equal to MID.FaBaoSkillUpdateReq; the receiver relies on this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.FaBaoSkillUpdateReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoSkillUpdateReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Field 2. The response echoes a member with the same name, also at field 2.
        /// </summary>
        private int _skillIdPut;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillIdPut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillIdPut
        {
            get { return _skillIdPut; }
            set { _skillIdPut = value; }
        }
        /// <summary>
        /// Field 3. A skillIdOut of 0 is indistinguishable from an absent field after reading.
        /// </summary>
        private int _skillIdOut;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillIdOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillIdOut
        {
            get { return _skillIdOut; }
            set { _skillIdOut = value; }
        }
        /// <summary>
        /// Field 4 here but field 3 in the response, so the two messages cannot share one decoder.
        /// </summary>
        private int _grid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int grid
        {
            get { return _grid; }
            set { _grid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
