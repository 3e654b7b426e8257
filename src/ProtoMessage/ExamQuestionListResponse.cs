/*
 * Describes the list-response body as a protobuf-net contract with six fields. Field 2 is a
 * repeated ExamQuestion entry, and fields 3 to 6 are index, point, rightCount and exp as plain
 * integers. A peer must use the same numbers and formats. Members left at their defaults cost no
 * bytes, and on reading they come back from the field initializers.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExamQuestionListResponse")]
	public partial class ExamQuestionListResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// msgID equals its DefaultValue, so it normally is not serialized, and the receiver relies
		/// on this initializer to see MID.ExamQuestionListRes.
		/// </summary>
		private MID _msgID = MID.ExamQuestionListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ExamQuestionListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list is get-only and never null. protobuf-net fills repeated field 2 by adding to
		/// this list in wire order. An empty list writes nothing, so an absent field reads back as
		/// an empty list rather than null.
		/// </summary>
		private readonly List<ExamQuestion> _question = new List<ExamQuestion>();
		[global::ProtoBuf.ProtoMember(2, Name=@"question", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ExamQuestion> question
		{
			get { return _question; }
		}
		/// <summary>
		/// Encoded as a plain varint (TwosComplement). For example, 300 at field 3 becomes key byte
		/// 0x18 followed by 0xAC 0x02, while any negative value takes ten bytes.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private int _point = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int point
		{
			get { return _point; }
			set { _point = value; }
		}
		private int _rightCount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rightCount
		{
			get { return _rightCount; }
			set { _rightCount = value; }
		}
		private int _exp = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Keeps unknown field numbers read from a newer peer so that they are written again if
		/// this instance is re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
