/*
 * Defines protobuf-net wire contracts for stall trade records, stall buying and withdrawal,
 * equipment-position strengthening, an open/close flag, and task and NPC head-state notifications.
 * Each class that has an msgID carries it at tag 1. The field initializer presets msgID to the
 * same MID its DefaultValue names, so an unchanged id is left off the wire and the initializer
 * restores it on read. StallWithdrawInfo, StrengthenPos and TaskNpcHeadState have no msgID and
 * appear as list elements or a single nested field inside those messages. Every class keeps fields
 * it does not recognise in a lazily created extension object, so they are written back when the
 * instance is reserialized.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	/// <summary>
	/// [Message] 从摊位获取最近交易记录
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallTradeRecordListRequest")]
	public class StallTradeRecordListRequest : IExtensible
	{
		/// <summary>
		/// Keep this initializer equal to the DefaultValue on the next line. protobuf-net omits
		/// msgID when it equals that default, so a reader gets the value only from this
		/// initializer. If the two differ, an untouched message reads back with the initializer's
		/// value instead of the sender's.
		/// </summary>
		private MID _msgID = MID.StallTradeRecordListReq;
		/// <summary>
		/// The wire identifies the field by tag 1, not by Name, so the tag must stay fixed for both
		/// ends to agree. TwosComplement writes a plain varint, so a negative enum value costs ten
		/// bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallTradeRecordListReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// [TITLE] 请求
		private int _type;
		/// <summary>
		/// A type of 0 matches the DefaultValue and is not written. The reader then sees 0 because
		/// that is the int field's initial value. A type of 2 is written as tag 2 followed by
		/// varint 2.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through IExtensible. extensionObject
		/// stays null until protobuf-net calls this with createIfMissing true, for example when it
		/// reads a tag this class does not declare.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 返回摊位最近交易记录
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallTradeRecordListResponse")]
	public class StallTradeRecordListResponse : IExtensible
	{
		private MID _msgID = MID.StallTradeRecordListRes;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallTradeRecordListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// id type = 0总记录,1普通出手 2 押金出手
		private int _type;
		/// <summary>
		/// The response repeats the request's type next to the list. Because 0 is also the
		/// DefaultValue, a type-0 response carries no tag 2 at all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		// [TITLE] 记录
		private readonly List<StallItemAttribute> _itemList = new List<StallItemAttribute>();
		/// <summary>
		/// This is a get-only list. protobuf-net fills it by adding to the instance created by the
		/// field initializer, so itemList is never null. An empty list writes nothing for tag 3,
		/// and callers add items to it rather than assigning a new list.
		/// </summary>
		[ProtoMember(3, Name = @"itemList", DataFormat = DataFormat.Default)]
		public List<StallItemAttribute> itemList
			=> _itemList;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 摊位购买请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallBuyRequest")]
	public class StallBuyRequest : IExtensible
	{
		private MID _msgID = MID.StallBuyReq;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallBuyReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 物品模板
		private int _modelId;
		/// <summary>
		/// A modelId of 0 is omitted and reads back as 0, so 0 cannot be told apart from an unset
		/// field.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"modelId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}

		// 摊位物品id
		private long _stallId;
		/// <summary>
		/// stallId is a long varint. Large positive ids take up to nine bytes, and any negative id
		/// takes ten.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"stallId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long stallId
		{
			get { return _stallId; }
			set { _stallId = value; }
		}

		// 购买数量
		private int _num;
		/// <summary>
		/// For example, num 3 is sent as tag 4 with varint 3. A num of 0 is dropped and reads back
		/// as 0.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 收购摊位请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallWithdrawInfoRequest")]
	public class StallWithdrawInfoRequest : IExtensible
	{
		/// <summary>
		/// This request has only msgID. Left at its default, the serialized body is empty unless
		/// extension data was captured earlier.
		/// </summary>
		private MID _msgID = MID.StallWithdrawInfoReq;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallWithdrawInfoReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 收购摊位请求返回
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallWithdrawInfoResponse")]
	public class StallWithdrawInfoResponse : IExtensible
	{
		private MID _msgID = MID.StallWithdrawInfoRes;
		/// <summary>
		/// Same rule as the other msgID fields: the MID in DefaultValue must match the initializer.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallWithdrawInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 钱币 数量
		private readonly List<StallWithdrawInfo> _info = new List<StallWithdrawInfo>();
		/// <summary>
		/// Each StallWithdrawInfo is written as its own length-delimited tag-2 entry, in list
		/// order. Reading appends to the existing list.
		/// </summary>
		[ProtoMember(2, Name = @"info", DataFormat = DataFormat.Default)]
		public List<StallWithdrawInfo> info
			=> _info;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 钱币 收购
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallWithdrawInfo")]
	public class StallWithdrawInfo : IExtensible
	{
		// 钱币 类型
		private Currency_Type _type;
		/// <summary>
		/// _type has no initializer, so a fresh instance holds the enum's zero value, while
		/// DefaultValue names CurrencyNone. An omitted tag 1 reads back as the sent value only when
		/// these two are the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(Currency_Type.CurrencyNone)]
		public Currency_Type type
		{
			get { return _type; }
			set { _type = value; }
		}

		// 数量
		private long _num;
		/// <summary>
		/// num is a long varint, and 0 is omitted. An entry with CurrencyNone and 0 serializes to
		/// zero bytes but still counts as one list element.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long num
		{
			get { return _num; }
			set { _num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 收购摊位请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallWithdrawRequest")]
	public class StallWithdrawRequest : IExtensible
	{
		/// <summary>
		/// As with every message here, the initializer and DefaultValue must name the same MID.
		/// </summary>
		private MID _msgID = MID.StallWithdrawReq;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallWithdrawReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 钱币 数量
		private readonly List<StallWithdrawInfo> _info = new List<StallWithdrawInfo>();
		/// <summary>
		/// Same element type and tag as StallWithdrawInfoResponse.info, so the two lists have an
		/// identical wire layout.
		/// </summary>
		[ProtoMember(2, Name = @"info", DataFormat = DataFormat.Default)]
		public List<StallWithdrawInfo> info
			=> _info;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 收购摊位返回
	/// </summary>
	[Serializable, ProtoContract(Name = @"StallWithdrawResponse")]
	public class StallWithdrawResponse : IExtensible
	{
		/// <summary>
		/// Carries nothing but msgID, so an untouched response serializes to an empty body.
		/// </summary>
		private MID _msgID = MID.StallWithdrawRes;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StallWithdrawRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 玩家进入系统界面请求，提升位置列表
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthenPosListRequest")]
	public class StrengthenPosListRequest : IExtensible
	{
		/// <summary>
		/// Only msgID travels in this request, and at its default nothing is written.
		/// </summary>
		private MID _msgID = MID.StrengthenPosListReq;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StrengthenPosListReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 玩家进入系统界面返回，提升位置列表返回
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthenPosListResponse")]
	public class StrengthenPosListResponse : IExtensible
	{
		private MID _msgID = MID.StrengthenPosListRes;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StrengthenPosListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 部位强化列表
		private readonly List<StrengthenPos> _streng = new List<StrengthenPos>();
		/// <summary>
		/// Every element becomes a separate tag-2 StrengthenPos submessage. An empty list sends
		/// nothing, and the reader gets an empty list rather than null.
		/// </summary>
		[ProtoMember(2, Name = @"streng", DataFormat = DataFormat.Default)]
		public List<StrengthenPos> streng
			=> _streng;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 部位强化升级请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthenPosUpRequest")]
	public class StrengthenPosUpRequest : IExtensible
	{
		private MID _msgID = MID.StrengthenPosUpReq;
		/// <summary>
		/// Must stay in step with the initializer above for the omitted-field rule to restore the
		/// right MID.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StrengthenPosUpReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 部位
		private EquipPart _equipPosType = EquipPart.Length;
		/// <summary>
		/// The initializer and DefaultValue both use EquipPart.Length. A request for that member
		/// writes no tag 2 and is restored by the initializer on read, while any other part is
		/// written explicitly.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"equipPosType", DataFormat = DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
		public EquipPart equipPosType
		{
			get { return _equipPosType; }
			set { _equipPosType = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 部位强化升级返回
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthenPosUpResponse")]
	public class StrengthenPosUpResponse : IExtensible
	{
		private MID _msgID = MID.StrengthenPosUpRes;
		/// <summary>
		/// Tag 1 carries the response MID under the same initializer-equals-default rule.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.StrengthenPosUpRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 部位强化数据
		private StrengthenPos _streng;
		/// <summary>
		/// A null streng writes no tag 2 and reads back as null. A non-null instance is always
		/// written as a nested message, even if all its fields are defaults, in which case it is an
		/// empty length-delimited entry.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"streng", DataFormat = DataFormat.Default), DefaultValue(null)]
		public StrengthenPos streng
		{
			get { return _streng; }
			set { _streng = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 部位强化数据
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthenPos")]
	public class StrengthenPos : IExtensible
	{
		// 部位
		private EquipPart _equipPosType = EquipPart.Length;
		/// <summary>
		/// Same rule as StrengthenPosUpRequest.equipPosType: Length is omitted and restored by this
		/// class's own initializer.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"equipPosType", DataFormat = DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
		public EquipPart equipPosType
		{
			get { return _equipPosType; }
			set { _equipPosType = value; }
		}

		// 强化等级
		private int _levelId;
		/// <summary>
		/// A levelId of 0 is omitted, so a reader cannot distinguish level 0 from a missing value.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"levelId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int levelId
		{
			get { return _levelId; }
			set { _levelId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 部位强化属性数据
	/// </summary>
	[Serializable, ProtoContract(Name = @"StrengthPosAttr")]
	public class StrengthPosAttr : IExtensible
	{
		// 属性类型
		private AttributeType _type = AttributeType.TILI;
		/// <summary>
		/// The initializer and DefaultValue both use AttributeType.TILI. A TILI attribute writes no
		/// tag 1 and is restored on read.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(AttributeType.TILI)]
		public AttributeType type
		{
			get { return _type; }
			set { _type = value; }
		}

		// 属性值
		private int _attrValue;
		/// <summary>
		/// attrValue uses a plain varint: 50 costs one byte after the tag, while −1 costs ten.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"attrValue", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int attrValue
		{
			get { return _attrValue; }
			set { _attrValue = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 开启界面
	/// </summary>
	[Serializable, ProtoContract(Name = @"Pant")]
	public class Pant : IExtensible
	{
		// [TITLE] 值(1打开,0关闭)
		private int _val;
		/// <summary>
		/// IsRequired with no DefaultValue means val is always written, even when it is 0. So a
		/// closed state still puts tag 1 on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"val", DataFormat = DataFormat.TwosComplement)]
		public int val
		{
			get { return _val; }
			set { _val = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Even Pant, with a single field, keeps an extension object, so unknown tags from a newer
		/// sender survive a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 接取任务（已经存在）
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResTaskListMessage")]
	public class ResTaskListMessage : IExtensible
	{
		private MID _msgID = MID.ResTaskList;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ResTaskList)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 新任务数据
		private readonly List<TaskRecord> _taskInfos = new List<TaskRecord>();
		/// <summary>
		/// The reader appends each tag-2 TaskRecord to this initializer-created list. Deserializing
		/// into an instance that already holds items keeps the old ones in front.
		/// </summary>
		[ProtoMember(2, Name = @"taskInfos", DataFormat = DataFormat.Default)]
		public List<TaskRecord> taskInfos
			=> _taskInfos;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 接取任务请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqAccpetTaskMessage")]
	public class ReqAccpetTaskMessage : IExtensible
	{
		private MID _msgID = MID.ReqAccpetTask;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ReqAccpetTask)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// ID
		private long _id;
		/// <summary>
		/// id is a long and modelID an int. Both are varints and are omitted when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		//  任务模板ID
		private int _modelID;
		[ProtoMember(3, IsRequired = false, Name = @"modelID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int modelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 放弃任务请求
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqTaskGiveUpMessage")]
	public class ReqTaskGiveUpMessage : IExtensible
	{
		private MID _msgID = MID.ReqTaskGiveUp;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ReqTaskGiveUp)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// ID
		private int _taskModelID;
		/// <summary>
		/// taskModelID is an int here, while ReqAccpetTaskMessage also carries a separate long id.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"taskModelID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskModelID
		{
			get { return _taskModelID; }
			set { _taskModelID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 改变任务状态/删除已接任务（主要用于做任务中通知）
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResTaskChangeMessage")]
	public class ResTaskChangeMessage : IExtensible
	{
		private MID _msgID = MID.ResTaskChange;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ResTaskChange)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 完成的数据
		private readonly List<TaskRecord> _taskRecord = new List<TaskRecord>();
		/// <summary>
		/// taskRecord (tag 2) and addTaskInfos (tag 3) share the TaskRecord type and differ only by
		/// tag. Swapping the tag numbers would swap their meaning on the receiving side.
		/// </summary>
		[ProtoMember(2, Name = @"taskRecord", DataFormat = DataFormat.Default)]
		public List<TaskRecord> taskRecord
			=> _taskRecord;

		// 新增任务
		private readonly List<TaskRecord> _addTaskInfos = new List<TaskRecord>();
		[ProtoMember(3, Name = @"addTaskInfos", DataFormat = DataFormat.Default)]
		public List<TaskRecord> addTaskInfos
			=> _addTaskInfos;

		// 删除的任务模板ID
		private int _delTaskIDs;
		/// <summary>
		/// delTaskIDs holds one int, not a list. A value of 0 is omitted, so a message with 0 here
		/// is indistinguishable from one that sets nothing.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"delTaskIDs", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int delTaskIDs
		{
			get { return _delTaskIDs; }
			set { _delTaskIDs = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// Unknown tags seen while reading this message are kept here and written back out on
		/// reserialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 改变NPC头顶状态
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResTaskNpcHeadStateMessage")]
	public class ResTaskNpcHeadStateMessage : IExtensible
	{
		private MID _msgID = MID.ResTaskNpcHeadState;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ResTaskNpcHeadState)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 地图ID
		private long _mapID;
		/// <summary>
		/// mapID is a long varint, and 0 is omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"mapID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}

		// TaskNpcHeadState
		private readonly List<TaskNpcHeadState> _taskNpcHeadStates = new List<TaskNpcHeadState>();
		/// <summary>
		/// Each TaskNpcHeadState is its own tag-3 submessage. Reading appends to the existing list,
		/// so one instance can gather entries from several reads.
		/// </summary>
		[ProtoMember(3, Name = @"taskNpcHeadStates", DataFormat = DataFormat.Default)]
		public List<TaskNpcHeadState> taskNpcHeadStates
			=> _taskNpcHeadStates;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 对话结束
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqDialogueOverMessage")]
	public class ReqDialogueOverMessage : IExtensible
	{
		private MID _msgID = MID.ReqDialogueOver;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ReqDialogueOver)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// 任务模板ID
		private int _taskModelID;
		[ProtoMember(2, IsRequired = false, Name = @"taskModelID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskModelID
		{
			get { return _taskModelID; }
			set { _taskModelID = value; }
		}

		// NPCID
		private long _npcid;
		/// <summary>
		/// npcid is a long, while taskModelID is an int. Both drop out of the payload when 0.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"npcid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long npcid
		{
			get { return _npcid; }
			set { _npcid = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 任务完成消息
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResTaskOverMessage")]
	public class ResTaskOverMessage : IExtensible
	{
		private MID _msgID = MID.ResTaskOver;
		[ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(MID.ResTaskOver)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		// ID
		private int _taskModelID;
		/// <summary>
		/// Like the other task messages, taskModelID 0 is not written and reads back as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"taskModelID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskModelID
		{
			get { return _taskModelID; }
			set { _taskModelID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// [Message] 任务Npc头顶状态
	/// </summary>
	[Serializable, ProtoContract(Name = @"TaskNpcHeadState")]
	public class TaskNpcHeadState : IExtensible
	{
		// [TITLE] 地图对象ID
		private long _mapObjectID;
		/// <summary>
		/// The mapObjectID long is written at tag 1 unless it is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"mapObjectID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long mapObjectID
		{
			get { return _mapObjectID; }
			set { _mapObjectID = value; }
		}

		// [TITLE] 状态
		private int _state;
		/// <summary>
		/// A state of 0 is omitted. An element with both fields 0 therefore serializes to an empty
		/// submessage but still appears in the list.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps unrecognised tags from each list element so they can be written back when the
		/// element is reserialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
