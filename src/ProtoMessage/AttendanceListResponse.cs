/*
 * Carries the server's sign-in state as a protobuf-net contract: a message ID, a repeated list of
 * Attendance entries, a count and three flags, under tags 1 to 6. Every scalar is optional and has
 * a DefaultValue equal to its field initializer. protobuf-net leaves a value off the wire when it
 * equals that default, and the reader falls back to the same initializer.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"AttendanceListResponse")]
	public partial class AttendanceListResponse : IExtensible
	{
		/// <summary>
		/// Starts at the same value named in DefaultValue, so a new instance already has the right
		/// ID and the ID costs no bytes when sent unchanged.
		/// </summary>
		private MID _msgID = MID.AttendanceListRes;
		/// <summary>
		/// The list is created up front and has only a getter, so it is never null. protobuf-net
		/// adds decoded entries to it, so decoding into a reused instance keeps any entries already
		/// there.
		/// </summary>
		private readonly List<Attendance> _AttendanceList = new List<Attendance>();
		private int _maxNum = default(int);
		private bool _isAttendance = default(bool);
		private bool _isRecharge = default(bool);
		private bool _isReceive = default(bool);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.AttendanceListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, Name=@"AttendanceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Attendance> AttendanceList
		{
			get { return _AttendanceList; }
		}
		// 累计签到最大天数
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int maxNum
		{
			get { return _maxNum; }
			set { _maxNum = value; }
		}
		// 今天签到状态 true 签到 false 未签到
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isAttendance", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isAttendance
		{
			get { return _isAttendance; }
			set { _isAttendance = value; }
		}
		// 设备领取 在线领取 状态 true：已领取 false 未领取
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isRecharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isRecharge
		{
			get { return _isRecharge; }
			set { _isRecharge = value; }
		}
		
		/// <summary>
		/// Tag 6 has no shown description. It is written only when true, because false matches its
		/// DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isReceive
		{
			get { return _isReceive; }
			set { _isReceive = value; }
		}
	
		/// <summary>
		/// Keeps fields with unknown tags so they survive a decode and re-encode. The holder is
		/// only created when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
