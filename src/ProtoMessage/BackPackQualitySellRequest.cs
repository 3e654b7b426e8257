/*
 * Carries an Item_Quality at tag 2 beside msgID, which is preset to MID.BackPackQualitySellReq.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackQualitySellRequest")]
	public partial class BackPackQualitySellRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackQualitySellReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackQualitySellReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Tag 2 holds quality both here and in BackPackQualitySellChangeRequest, but they are
		/// separate messages. The enum's zero value is not sent, so a receiver sees zero whether
		/// that value was chosen or the field was absent.
		/// </summary>
		private Item_Quality _quality = default(Item_Quality);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Item_Quality))]
		public Item_Quality quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
