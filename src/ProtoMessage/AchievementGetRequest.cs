/*
 * Request message carrying the identifier and one integer, targetConfigID. Both fields are
 * optional, and a field at its default is left off the wire.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementGetRequest")]
	public partial class AchievementGetRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.AchievementGetReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.AchievementGetReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Written as a varint under tag 2 with key byte 0x10, which is (2 &lt;&lt; 3) | 0. A value
		/// of 0 equals the default and is skipped, so a reader cannot tell an explicit 0 from an
		/// absent field.
		/// </summary>
		private int _targetConfigID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetConfigID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int targetConfigID
		{
			get { return _targetConfigID; }
			set { _targetConfigID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
