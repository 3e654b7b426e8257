/*
 * A reply carrying msgID, a teamSide varint at tag 2 and a nested MapInstanceInfo message at tag
 * 3. Each member is left out while it holds its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterMapInstanceResponse")]
	public partial class EnterMapInstanceResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterMapInstanceRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterMapInstanceRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Side 0 is never written, so a receiver cannot separate it from an absent value.
		/// </summary>
		private int _teamSide = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int teamSide
		{
			get { return _teamSide; }
			set { _teamSide = value; }
		}
		/// <summary>
		/// A length-delimited nested message with tag byte 0x1A. Null is the default, so it is not
		/// written when unset and stays null after reading.
		/// </summary>
		private MapInstanceInfo _mapInstanceInfo = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapInstanceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public MapInstanceInfo mapInstanceInfo
		{
			get { return _mapInstanceInfo; }
			set { _mapInstanceInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
