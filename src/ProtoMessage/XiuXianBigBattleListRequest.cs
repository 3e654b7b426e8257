/*
 * Request carrying only the XiuXianBigBattleListReq identifier. Because that value is also the
 * declared default, protobuf-net writes an empty message for an unchanged instance.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XiuXianBigBattleListRequest")]
	public class XiuXianBigBattleListRequest : IExtensible
	{
		public XiuXianBigBattleListRequest() {}
		
		private MID _msgID = MID.XiuXianBigBattleListReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XiuXianBigBattleListReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Collects fields with undeclared tags so they survive a read-and-write cycle.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
