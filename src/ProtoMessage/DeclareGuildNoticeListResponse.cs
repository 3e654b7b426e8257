/*
 * A reply with its message ID and a repeated list of DeclareWarNoticeInfo in field 2, whereas
 * DeclareGuildNoticeResponse carries a single such entry.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeclareGuildNoticeListResponse")]
	public partial class DeclareGuildNoticeListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DeclareGuildNoticeListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DeclareGuildNoticeListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Never null; protobuf-net appends decoded notices here, so an empty list reads back as
		/// empty rather than missing.
		/// </summary>
		private readonly List<DeclareWarNoticeInfo> _notices = new List<DeclareWarNoticeInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"notices", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DeclareWarNoticeInfo> notices
		{
			get { return _notices; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
