/*
 * Response carrying a single level and exp value under tags 2 and 3, with the same field numbers
 * and types that XianwuTokenListResponse uses for its level and exp.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenOneResponse")]
	public class XianwuTokenOneResponse : IExtensible
	{
		public XianwuTokenOneResponse() {}
		
		private MID _msgID = MID.XianwuTokenOneRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenOneRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// exp is a long varint, so values above int.MaxValue fit; a value of 0 equals the default
		/// and is omitted.
		/// </summary>
		private long _exp;
		[ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
