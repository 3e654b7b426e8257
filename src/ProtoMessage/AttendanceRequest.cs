/*
 * Sent to the server with a day number and a type, as three optional varint fields in a
 * protobuf-net contract. Each default matches its initializer, so a request for day 0 with type 0
 * and an unchanged ID puts no fields on the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"AttendanceRequest")]
	public partial class AttendanceRequest : IExtensible
	{
		private MID _msgID = MID.AttendanceReq;
		private int _day = default(int);
		/// <summary>
		/// TwosComplement is a plain varint. A negative value would take ten bytes, while 1 takes
		/// one.
		/// </summary>
		private int _type = default(int);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.AttendanceReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 天数
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}
		// 0:签到 1领取
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
