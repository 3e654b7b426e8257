/*
 * Plain data record with five integer fields under tags 1 to 5 and no message identifier. It
 * travels only nested inside other messages, as the elements of ActivityListResponse.ActivityList
 * and as ActivityResponse.Activity. Every field is an optional varint that is dropped at 0.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityItem")]
	public partial class ActivityItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Every field here defaults to 0, and zero values are omitted, so an item whose fields are
		/// all 0 encodes to an empty body. Inside a repeated list it still takes a slot, written as
		/// a key plus a zero length.
		/// </summary>
		private int _itemModelId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int itemModelId
		{
			get { return _itemModelId; }
			set { _itemModelId = value; }
		}
		private int _additional_status = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"additional_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int additional_status
		{
			get { return _additional_status; }
			set { _additional_status = value; }
		}
		/// <summary>
		/// already_frequency and total_frequency are independent integers. This class enforces no
		/// relation between them, so each is carried exactly as set.
		/// </summary>
		private int _already_frequency = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"already_frequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int already_frequency
		{
			get { return _already_frequency; }
			set { _already_frequency = value; }
		}
		private int _total_frequency = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_frequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_frequency
		{
			get { return _total_frequency; }
			set { _total_frequency = value; }
		}
		/// <summary>
		/// The tag 5 key byte is 0x28, which is (5 &lt;&lt; 3) | 0 for a varint.
		/// </summary>
		private int _tag = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tag
		{
			get { return _tag; }
			set { _tag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
