/*
 * Carries two identifiers beside msgID: optionalItemId as an int at tag 2 and itemModelId as a
 * long at tag 3. Both are optional varints left out when zero, so a receiver treats 0 and missing
 * alike.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackOptionalRequest")]
	public partial class BackPackOptionalRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackOptionalReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackOptionalReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _optionalItemId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"optionalItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int optionalItemId
		{
			get { return _optionalItemId; }
			set { _optionalItemId = value; }
		}
		/// <summary>
		/// Held as a long while optionalItemId is an int, so values above 2,147,483,647 fit here
		/// but not there. As a varint, each value uses only as many bytes as it needs.
		/// </summary>
		private long _itemModelId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemModelId
		{
			get { return _itemModelId; }
			set { _itemModelId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
