/*
 * Defines the select-request body as a protobuf-net contract. Fields 2 to 5 carry activityId,
 * modelId, index and npcId, all as varint integers. The layout differs from the list request,
 * where npcId sits at field 3, because each contract numbers its own fields. A value of zero is
 * never written, so the receiver cannot tell an explicit 0 from an absent field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamQuestionSelectRequest")]
	public partial class ExamQuestionSelectRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Left off the wire while unchanged; the initializer supplies MID.ExamQuestionSelectReq on
		/// both sides.
		/// </summary>
		private MID _msgID = MID.ExamQuestionSelectReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ExamQuestionSelectReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _activityId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		/// <summary>
		/// Field 3 as a varint. Leaving it at 0 means nothing is sent for it.
		/// </summary>
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// Field 4. The list response also names a member index, but at field 3 of that message, so
		/// the two are separate slots on the wire.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// Field 5 here against field 3 in the list request; code that copies between the two must
		/// map by property, not by number.
		/// </summary>
		private int _npcId = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int npcId
		{
			get { return _npcId; }
			set { _npcId = value; }
		}
		/// <summary>
		/// Store for undeclared fields, allocated lazily by protobuf-net's Extensible helper.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
