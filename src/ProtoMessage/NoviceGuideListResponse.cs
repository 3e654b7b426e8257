/*
 * Response message carrying msgID as field 1 and a repeated varint field 2 of guide IDs.
 */
using System.Collections.Generic;
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "NoviceGuideListResponse")]
	[global::System.Serializable]
	public class NoviceGuideListResponse : IExtensible
	{
		/// <summary>
		/// The initializer equals the DefaultValue, so the usual ID is not written and is restored
		/// by the initializer on read. Only a different value reaches the wire.
		/// </summary>
		private MID _msgID = MID.NoviceGuideListRes;

		[global::System.ComponentModel.DefaultValueAttribute(MID.NoviceGuideListRes)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Readonly and created with the object, so the list is never null. Deserializing appends
		/// entries to it, and an empty list writes nothing.
		/// </summary>
		private readonly List<int> _guideIds = new List<int>();

		[global::ProtoBuf.ProtoMember(2, Name = "guideIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> guideIds
		{
			get { return _guideIds; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
