/*
 * Response bundling three repeated embedded-message lists in tags 2 to 4 (targets, rewards and
 * exchanges), followed by an end time and an open flag. The lists are getter-only and created with
 * the object, so they are never null and are filled with Add. Each list element is written as its
 * own length-delimited entry under that list's tag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{

	[Serializable, ProtoContract(Name=@"XiuXianBigBattleListResponse")]
	public class XiuXianBigBattleListResponse : IExtensible
	{
		public XiuXianBigBattleListResponse() {}
		
		private MID _msgID = MID.XiuXianBigBattleListRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XiuXianBigBattleListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Element order is kept on the wire, so readers get entries in the order they were added.
		/// </summary>
		private readonly List<XiuXianBigBattleTarget> _XiuXianBigBattleTargetList = new List<XiuXianBigBattleTarget>();
		[ProtoMember(2, Name=@"XiuXianBigBattleTargetList", DataFormat = DataFormat.Default)]
		public List<XiuXianBigBattleTarget> XiuXianBigBattleTargetList
		{
			get { return _XiuXianBigBattleTargetList; }
		}
  
		private readonly List<XiuXianBigBattleReward> _XiuXianBigBattleRewardList = new List<XiuXianBigBattleReward>();
		[ProtoMember(3, Name=@"XiuXianBigBattleRewardList", DataFormat = DataFormat.Default)]
		public List<XiuXianBigBattleReward> XiuXianBigBattleRewardList
		{
			get { return _XiuXianBigBattleRewardList; }
		}
  
		private readonly List<XiuXianBigBattleExchange> _XiuXianBigBattleExchangeList = new List<XiuXianBigBattleExchange>();
		[ProtoMember(4, Name=@"XiuXianBigBattleExchangeList", DataFormat = DataFormat.Default)]
		public List<XiuXianBigBattleExchange> XiuXianBigBattleExchangeList
		{
			get { return _XiuXianBigBattleExchangeList; }
		}
  
		/// <summary>
		/// A 64-bit varint. A value of 0 is the default and is not written, and the same holds for
		/// an isOpen of false.
		/// </summary>
		private long _endTime;
		[ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private bool _isOpen;
		[ProtoMember(6, IsRequired = false, Name=@"isOpen", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
