/*
 * Reply under message id ExamQuestionJoinRes that returns an activity id in field 2, the same tag
 * the request uses, plus an npcId and a long time value in fields 3 and 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamQuestionJoinResponse")]
	public partial class ExamQuestionJoinResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ExamQuestionJoinRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ExamQuestionJoinRes)]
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
		/// A zero npc id is skipped on write and reads back as zero.
		/// </summary>
		private int _npcId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int npcId
		{
			get { return _npcId; }
			set { _npcId = value; }
		}
		/// <summary>
		/// Stored as a long varint whose units are not fixed here. 0 is the default and is left off
		/// the wire.
		/// </summary>
		private long _time = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
