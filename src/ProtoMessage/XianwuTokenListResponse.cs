/*
 * Response describing token state in tags 1 to 11: level and exp, two flags, the ordinary and
 * advanced reward lists, a start and end time, two more flags and a count. Scalars equal to their
 * defaults, 0 or false, are left out when serialized. The two lists are repeated fields behind
 * getter-only properties, so callers fill them with Add rather than assigning new lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{

	[Serializable, ProtoContract(Name=@"XianwuTokenListResponse")]
	public class XianwuTokenListResponse : IExtensible
	{
		public XianwuTokenListResponse() {}
		
		private MID _msgID = MID.XianwuTokenListRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenListRes)]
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
		private long _exp;
		[ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Booleans use DataFormat.Default and are encoded as a one-byte varint of 0 or 1; false is
		/// not written at all.
		/// </summary>
		private bool _isAdvanced;
		[ProtoMember(4, IsRequired = false, Name=@"isAdvanced", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isAdvanced
		{
			get { return _isAdvanced; }
			set { _isAdvanced = value; }
		}
		/// <summary>
		/// The list is not packed, so each element is written with its own tag: a list of three
		/// ints costs three tag-value pairs. Deserializing into an existing instance appends to
		/// whatever the list already holds.
		/// </summary>
		private readonly List<int> _ordinaryRewardsList = new List<int>();
		[ProtoMember(5, Name=@"ordinaryRewardsList", DataFormat = DataFormat.TwosComplement)]
		public List<int> ordinaryRewardsList
		{
			get { return _ordinaryRewardsList; }
		}
  
		/// <summary>
		/// Same layout as ordinaryRewardsList, under tag 6. The two lists are encoded independently
		/// and may differ in length.
		/// </summary>
		private readonly List<int> _advancedRewardsList = new List<int>();
		[ProtoMember(6, Name=@"advancedRewardsList", DataFormat = DataFormat.TwosComplement)]
		public List<int> advancedRewardsList
		{
			get { return _advancedRewardsList; }
		}
  
		/// <summary>
		/// startTime and endTime are 64-bit varints. Nothing here fixes their unit, and 0 reads the
		/// same as absent.
		/// </summary>
		private long _startTime;
		[ProtoMember(7, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		private long _endTime;
		[ProtoMember(8, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private bool _isOpen;
		[ProtoMember(9, IsRequired = false, Name=@"isOpen", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		private bool _isBuffer;
		[ProtoMember(10, IsRequired = false, Name=@"isBuffer", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isBuffer
		{
			get { return _isBuffer; }
			set { _isBuffer = value; }
		}
		private int _num;
		[ProtoMember(11, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
