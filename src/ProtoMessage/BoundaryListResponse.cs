/*
 * A reply carrying its message ID and a repeated field 2 of Boundary entries.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoundaryListResponse")]
	public partial class BoundaryListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BoundaryListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BoundaryListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Read-only and created up front, so the list is never null. protobuf-net adds decoded
		/// items to it, and an absent field leaves it empty.
		/// </summary>
		private readonly List<Boundary> _boundary = new List<Boundary>();
		[global::ProtoBuf.ProtoMember(2, Name=@"boundary", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Boundary> boundary
		{
			get { return _boundary; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
