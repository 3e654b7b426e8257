//代码生成器生成的，请不要修改

using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"GrowthCourseListResponse")]
	public class GrowthCourseListResponse : IExtensible
	{
	  
		/// <summary>
		/// Field 1 default, omitted unless changed.
		/// </summary>
		private MID _msgID = MID.GrowthCourseListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.GrowthCourseListRes)]
		public MID msgID
		{
			get { return _msgID; }
		set { _msgID = value; }
		}
		/// <summary>
		/// Repeated field 2: each GrowthCourseUtil is its own length-delimited entry, in list
		/// order, and an empty list writes nothing. The read-only list is filled in place when
		/// deserializing, so it is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ProtoMessage.GrowthCourseUtil> _growthCourseList = new global::System.Collections.Generic.List<ProtoMessage.GrowthCourseUtil>();
		[global::ProtoBuf.ProtoMember(2, Name=@"growthCourseList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoMessage.GrowthCourseUtil> growthCourseList
		{
			get { return _growthCourseList; }
		}
	  
		/// <summary>
		/// Field 3 varint; 0 is not written.
		/// </summary>
		private int _integral;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int integral
		{
			get { return _integral; }
		set { _integral = value; }
		}
		/// <summary>
		/// Repeated field 4 of ints, unpacked: each element carries its own 0x20 key, so values 1
		/// and 3 encode as 0x20 0x01 0x20 0x03. Duplicates are kept as separate entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _haveReceived = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"haveReceived", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> haveReceived
		{
			get { return _haveReceived; }
		}
	  
		/// <summary>
		/// Field 5 varint; omitted when 0.
		/// </summary>
		private int _openDay;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"openDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int openDay
		{
			get { return _openDay; }
		set { _openDay = value; }
		}
		/// <summary>
		/// Field 6 as a 64-bit varint; 0 is the default and is not sent.
		/// </summary>
		private long _endTime;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long endTime
		{
			get { return _endTime; }
		set { _endTime = value; }
		}
		/// <summary>
		/// Field 7 bool: false is the default and is omitted, while true writes 0x38 0x01.
		/// </summary>
		private bool _isOpen;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isOpen
		{
			get { return _isOpen; }
		set { _isOpen = value; }
		}
	    /// <summary>
	    /// Unknown tags land here on read and are written back on the next serialize.
	    /// </summary>
	    private IExtension extensionObject;
	    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
}
