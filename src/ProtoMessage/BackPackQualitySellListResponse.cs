/*
 * Holds msgID and sellList, a repeated QualitySell message at tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackQualitySellListResponse")]
	public partial class BackPackQualitySellListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackQualitySellListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackQualitySellListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list exists from construction and has no setter, so it is never null. Decoding
		/// appends entries in wire order, and an empty list sends no tag 2.
		/// </summary>
		private readonly List<QualitySell> _sellList = new List<QualitySell>();
		[global::ProtoBuf.ProtoMember(2, Name=@"sellList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QualitySell> sellList
		{
			get { return _sellList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
