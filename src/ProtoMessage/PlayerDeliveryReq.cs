/*
 * Request message carrying a single map ID, with msgID preset to this message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PlayerDeliveryReq")]
	[global::System.Serializable]
	public class PlayerDeliveryReq : IExtensible
	{
		/// <summary>
		/// Omitted when equal to this default and supplied again by the initializer on read.
		/// </summary>
		private MID _msgID = MID.ReqPlayerDelivery;

		[global::System.ComponentModel.DefaultValueAttribute(MID.ReqPlayerDelivery)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Zero is the default and is not written, so map 0 and an unset map read back the same.
		/// </summary>
		private int _map_id;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
