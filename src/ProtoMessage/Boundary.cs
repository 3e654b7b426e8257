/*
 * Describes one boundary entry: an int id, a list of BoundaryCondition entries and five int state
 * fields named isOpen, isCross, isBreak, isGetReward and isGetRewardBuy. The state fields are
 * plain ints rather than bools, so any value, not only 0 and 1, survives a round trip; zero is the
 * default and is never written.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Boundary")]
	public partial class Boundary : global::ProtoBuf.IExtensible
	{
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Never null, and only appended to on read; two conditions are encoded as two
		/// length-delimited tag-2 records.
		/// </summary>
		private readonly List<BoundaryCondition> _condition = new List<BoundaryCondition>();
		[global::ProtoBuf.ProtoMember(2, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BoundaryCondition> condition
		{
			get { return _condition; }
		}
		/// <summary>
		/// An isOpen of 2 is written as varint 2 under key byte 0x18; an isOpen of 0 adds no bytes.
		/// </summary>
		private int _isOpen = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		private int _isCross = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isCross", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isCross
		{
			get { return _isCross; }
			set { _isCross = value; }
		}
		/// <summary>
		/// Tag 5; like the other state fields, it accepts any int.
		/// </summary>
		private int _isBreak = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isBreak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isBreak
		{
			get { return _isBreak; }
			set { _isBreak = value; }
		}
		/// <summary>
		/// Tags 6 and 7 are independent ints; setting one does not touch the other.
		/// </summary>
		private int _isGetReward = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isGetReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isGetReward
		{
			get { return _isGetReward; }
			set { _isGetReward = value; }
		}
		private int _isGetRewardBuy = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isGetRewardBuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isGetRewardBuy
		{
			get { return _isGetRewardBuy; }
			set { _isGetRewardBuy = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
