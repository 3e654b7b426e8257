/*
 * Request naming one item by modelId under tag 2, alongside the XiuXianBigBattleTargetReq
 * identifier.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XiuXianBigBattleTargetRequest")]
	public class XiuXianBigBattleTargetRequest : IExtensible
	{
		public XiuXianBigBattleTargetRequest() {}
		
		private MID _msgID = MID.XiuXianBigBattleTargetReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XiuXianBigBattleTargetReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A modelId of 0 equals the default and is not written, so the receiver reads 0 both for
		/// an explicit 0 and for a missing field.
		/// </summary>
		private int _modelId;
		[ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
