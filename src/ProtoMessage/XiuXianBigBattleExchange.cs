/*
 * Nested element pairing a modelId with a num. It has no msgID and is sent inside the
 * XiuXianBigBattleExchangeList of XiuXianBigBattleListResponse.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XiuXianBigBattleExchange")]
	public class XiuXianBigBattleExchange : IExtensible
	{
		public XiuXianBigBattleExchange() {}
		
		private int _modelId;
		[ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// Both fields are int varints that default to 0, so an entry with num 0 carries only its
		/// modelId on the wire.
		/// </summary>
		private int _num;
		[ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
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
