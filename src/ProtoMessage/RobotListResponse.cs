/*
 * Returns a list of RobotPanelInfo entries under MID.RobotListRes as a protobuf-net contract. The
 * element type is RobotPanelInfo, not RobotInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RobotListResponse")]
    public class RobotListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.RobotListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.RobotListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Entries arrive in the order written, each as a length-delimited field 2 entry, and are
        /// added to this existing list.
        /// </summary>
        private readonly List<RobotPanelInfo> _robot = new List<RobotPanelInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RobotPanelInfo> robot
        {
            get { return _robot; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
