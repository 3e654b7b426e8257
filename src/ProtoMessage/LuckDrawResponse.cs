/*
 * Reports a draw's outcome to the client as a repeated integer list and a status code in a
 * protobuf-net contract.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"LuckDrawResponse")]
	public partial class LuckDrawResponse : IExtensible
	{
		private MID _msgID = MID.LuckDrawRes;
		/// <summary>
		/// A repeated int32 with no IsPacked, so each element is written as its own tagged varint.
		/// The list is never null, and decoding adds to it.
		/// </summary>
		private readonly List<int> _index = new List<int>();
		private int _status = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.LuckDrawRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 抽中结果
		[global::ProtoBuf.ProtoMember(2, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> index
		{
			get { return _index; }
		}
		
		/// <summary>
		/// Tag 3 has no shown meaning for its values. Zero is its default and is omitted when sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
