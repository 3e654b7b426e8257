/*
 * Response message that carries the identifier and a repeated list of TheChestItem sub-messages.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityTheChestListResponse")]
	public partial class ActivityTheChestListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ActivityTheChestListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ActivityTheChestListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Uses tag 2, and each element is length-delimited under key 0x12. The list is never null
		/// and has no setter, so callers fill it with Add or AddRange instead of assigning a new
		/// list.
		/// </summary>
		private readonly List<TheChestItem> _TheChestList = new List<TheChestItem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"TheChestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TheChestItem> TheChestList
		{
			get { return _TheChestList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
