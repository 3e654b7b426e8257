/*
 * Defines the split request body: a message id preset to MID.BackPackSplitReq plus a repeated list
 * of AmountChanged entries, serialized by protobuf-net, with any unrecognized fields kept in the
 * extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackSplitRequest")]
	public partial class BackPackSplitRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackSplitReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackSplitReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list is never null and never replaced; deserialization appends to it, and an empty
		/// list writes nothing for tag 2.
		/// </summary>
		private readonly List<AmountChanged> _countChangeList = new List<AmountChanged>();
		[global::ProtoBuf.ProtoMember(2, Name=@"countChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AmountChanged> countChangeList
		{
			get { return _countChangeList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
