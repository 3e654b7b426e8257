/*
 * A reply holding its message ID and at most one DeclareWarNoticeInfo in field 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeclareGuildNoticeResponse")]
	public partial class DeclareGuildNoticeResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DeclareGuildNoticeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DeclareGuildNoticeRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Null by default and left out on write while null, so a reader gets null when no notice
		/// was set; check for null before use.
		/// </summary>
		private DeclareWarNoticeInfo _notice = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public DeclareWarNoticeInfo notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
