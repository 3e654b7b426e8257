/*
 * A request that names a target guild by its 64-bit declareGuildId, together with a killLimit and
 * a peopleLimit, in fields 2 to 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeclareGuildRequest")]
	public partial class DeclareGuildRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DeclareGuildReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DeclareGuildReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// 0 is the default and is not written, so on the wire a request with no guild set looks
		/// the same as one targeting id 0.
		/// </summary>
		private long _declareGuildId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"declareGuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long declareGuildId
		{
			get { return _declareGuildId; }
			set { _declareGuildId = value; }
		}
		/// <summary>
		/// Both limits are plain ints with no range checks here, and 0 is left out on write, so the
		/// receiver decides what a zero or negative limit means.
		/// </summary>
		private int _killLimit = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int killLimit
		{
			get { return _killLimit; }
			set { _killLimit = value; }
		}
		private int _peopleLimit = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"peopleLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int peopleLimit
		{
			get { return _peopleLimit; }
			set { _peopleLimit = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
