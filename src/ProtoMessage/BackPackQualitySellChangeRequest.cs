/*
 * Pairs an Item_Quality at tag 2 with an isAutoSell flag at tag 3, beside msgID. Both are optional
 * and skipped when they equal their defaults: the enum's zero value and false.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackQualitySellChangeRequest")]
	public partial class BackPackQualitySellChangeRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackQualitySellChangeReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackQualitySellChangeReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private Item_Quality _quality = default(Item_Quality);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Item_Quality))]
		public Item_Quality quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		/// <summary>
		/// False is the default and is never written, so turning the flag off produces no tag 3 and
		/// the receiver's field initializer supplies false. A true value costs two bytes: the tag
		/// and a 1.
		/// </summary>
		private bool _isAutoSell = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isAutoSell", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isAutoSell
		{
			get { return _isAutoSell; }
			set { _isAutoSell = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
