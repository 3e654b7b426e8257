/*
 * Response message with the identifier, an integer type, a single ActivityItem and an integer
 * doubleMark, under tags 1 to 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityResponse")]
	public partial class ActivityResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ActivityRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ActivityRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Null when tag 3 is missing from the input, so callers must check it before reading its
		/// fields. An ActivityItem whose fields are all 0 is still sent as an empty sub-message and
		/// reads back as a non-null object.
		/// </summary>
		private ActivityItem _Activity = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ActivityItem Activity
		{
			get { return _Activity; }
			set { _Activity = value; }
		}
		/// <summary>
		/// Written as a varint under key 0x20, which is (4 &lt;&lt; 3) | 0. A value of 0 is omitted
		/// and reads back as 0.
		/// </summary>
		private int _doubleMark = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"doubleMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int doubleMark
		{
			get { return _doubleMark; }
			set { _doubleMark = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
