/*
 * A request whose payload is msgID plus a repeated list of int config ids at tag 2. With an empty
 * list nothing but msgID could be written, and msgID is also skipped at its default.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmployRobotRequest")]
	public partial class EmployRobotRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EmployRobotReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EmployRobotReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Getter-only and created once, so callers fill it with Add. Deserializing into an
		/// instance that already holds ids appends to them rather than replacing them.
		/// </summary>
		private readonly List<int> _configId = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> configId
		{
			get { return _configId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
