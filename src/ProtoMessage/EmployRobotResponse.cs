/*
 * A reply listing RobotInfo messages at tag 2, each nested as its own length-delimited record
 * after the msgID varint.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmployRobotResponse")]
	public partial class EmployRobotResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EmployRobotRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EmployRobotRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Each entry is written as tag 0x12 (field 2, wire type 2), a byte length, then the
		/// RobotInfo bytes. An empty list writes nothing, and merging into a filled instance
		/// appends entries.
		/// </summary>
		private readonly List<RobotInfo> _robot = new List<RobotInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RobotInfo> robot
		{
			get { return _robot; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
