/*
 * Pushes a draw outcome as a protobuf-net contract made of msgID MID.DrawPushRes, an int status, a
 * modelId, an optional nested DrawReward and a countDown. Scalars equal to their defaults are
 * omitted when written, and the reward travels as a length-delimited sub-message.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawPushResponse")]
	public partial class DrawPushResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DrawPushRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DrawPushRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// reward stays null unless set; protobuf-net writes nothing for a null member, so a reader
		/// that receives no tag 4 also sees null and must check before using the fields of reward.
		/// </summary>
		private DrawReward _reward = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public DrawReward reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// countDown is tag 5, placed after the reward; the wire format depends on tag numbers, not
		/// on the order of declaration.
		/// </summary>
		private int _countDown = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int countDown
		{
			get { return _countDown; }
			set { _countDown = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
