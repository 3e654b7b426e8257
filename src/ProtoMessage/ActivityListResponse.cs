/*
 * Response message holding the identifier, an integer type under tag 2 and a repeated list of
 * ActivityItem records under tag 3.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityListResponse")]
	public partial class ActivityListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ActivityListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ActivityListRes)]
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
		/// Each element is written in list order as its own length-delimited entry with key byte
		/// 0x1A, which is (3 &lt;&lt; 3) | 2. A reader appends into this get-only list, so order
		/// and duplicates come through exactly as sent.
		/// </summary>
		private readonly List<ActivityItem> _ActivityList = new List<ActivityItem>();
		[global::ProtoBuf.ProtoMember(3, Name=@"ActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ActivityItem> ActivityList
		{
			get { return _ActivityList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
