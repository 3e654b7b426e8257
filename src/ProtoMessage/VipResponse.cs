/*
 * Returns VIP state to the client: a repeated Vip list, a type number and two first-purchase
 * flags, under tags 1 to 5. Each scalar is optional and is omitted when it equals its default. A
 * reader therefore sees 0 or false both for an explicit value and for an absent field.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"VipResponse")]
	public partial class VipResponse : IExtensible
	{
		private MID _msgID = MID.VipRes;
		/// <summary>
		/// Has only a getter and is never null. protobuf-net adds decoded Vip entries to it instead
		/// of assigning a new list.
		/// </summary>
		private readonly List<Vip> _vipList = new List<Vip>();
		/// <summary>
		/// Defaults to 0, outside the two listed types, and 0 is not transmitted.
		/// </summary>
		private int _ReceiveVipType = default(int);
		/// <summary>
		/// False is the default and is left off the wire. A reply that sends false and one that
		/// omits the flag decode the same.
		/// </summary>
		private bool _monthIsFrist = default(bool);
		private bool _lifeIsFrist = default(bool);
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.VipRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, Name=@"vipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Vip> vipList
		{
			get { return _vipList; }
		}
		// Vip类型  1 月卡 2 终身卡
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ReceiveVipType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ReceiveVipType
		{
			get { return _ReceiveVipType; }
			set { _ReceiveVipType = value; }
		}
		// 月卡是否首次购买 boolean
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monthIsFrist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool monthIsFrist
		{
			get { return _monthIsFrist; }
			set { _monthIsFrist = value; }
		}
		// 终身卡是否首次购买 boolean
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lifeIsFrist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool lifeIsFrist
		{
			get { return _lifeIsFrist; }
			set { _lifeIsFrist = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
