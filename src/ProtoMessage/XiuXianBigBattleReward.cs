/*
 * Nested element holding a modelId, a repeated list of completed target ids and a status, written
 * under tags 1 to 3 inside XiuXianBigBattleListResponse.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{

	[Serializable, ProtoContract(Name=@"XiuXianBigBattleReward")]
	public class XiuXianBigBattleReward : IExtensible
	{
		public XiuXianBigBattleReward() {}
		
		private int _modelId;
		[ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// The ids are plain ints rather than XiuXianBigBattleTarget objects. The list is unpacked,
		/// so each id carries its own tag, and an empty list means no field is written.
		/// </summary>
		private readonly List<int> _completedTargetIdList = new List<int>();
		[ProtoMember(2, Name=@"completedTargetIdList", DataFormat = DataFormat.TwosComplement)]
		public List<int> completedTargetIdList
		{
			get { return _completedTargetIdList; }
		}
  
		private int _status;
		[ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
