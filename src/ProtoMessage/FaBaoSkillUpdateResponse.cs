/*
 * Defines the skill-update response body, returning skillIdPut at field 2 and grid at field 3
 * under a MID.FaBaoSkillUpdateRes id. Both are varints that are omitted when zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSkillUpdateResponse")]
    public class FaBaoSkillUpdateResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted while unchanged and supplied by the initializer after deserialization.
        /// </summary>
        private MID _msgID = MID.FaBaoSkillUpdateRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoSkillUpdateRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Field 2, the same number the request uses for this member.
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
        /// Field 3, one lower than the request's field 4 for grid. For example, grid 2 encodes here
        /// as bytes 0x18 0x02.
        /// </summary>
        private int _grid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
