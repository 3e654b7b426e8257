/*
 * Response message carrying msgID and a repeated field 2 of CurrencyItem sub-messages, each
 * written length-delimited.
 */
using System.Collections.Generic;
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PlayerCurrencyChangeListResponse")]
	[global::System.Serializable]
	public class PlayerCurrencyChangeListResponse : IExtensible
	{
		/// <summary>
		/// Equals its DefaultValue, so it is omitted on the wire and restored from the initializer.
		/// </summary>
		private MID _msgID = MID.PlayerCurrencyChangeListRes;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PlayerCurrencyChangeListRes)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Readonly and never null. Deserializing appends items, and an empty list adds nothing to
		/// the output.
		/// </summary>
		private readonly List<CurrencyItem> _item = new List<CurrencyItem>();

		[global::ProtoBuf.ProtoMember(2, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CurrencyItem> item
		{
			get { return _item; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
