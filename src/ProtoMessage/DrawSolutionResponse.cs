/*
 * Answers with msgID MID.DrawSolutionRes and one nested DrawReward in a protobuf-net contract.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawSolutionResponse")]
	public partial class DrawSolutionResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DrawSolutionRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DrawSolutionRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// reward starts null and is written only when set; when tag 2 is absent the reader leaves
		/// it null, and when it is present the reader builds a new DrawReward from the
		/// length-delimited sub-message.
		/// </summary>
		private DrawReward _reward = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public DrawReward reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
