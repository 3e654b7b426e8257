/*
 * Nested element for one target: a modelId, an alreadyTarget value and a status, each an int under
 * tags 1 to 3. It is carried in the XiuXianBigBattleTargetList of XiuXianBigBattleListResponse.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XiuXianBigBattleTarget")]
	public class XiuXianBigBattleTarget : IExtensible
	{
		public XiuXianBigBattleTarget() {}
		
		private int _modelId;
		[ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// Each of these ints defaults to 0 and is then omitted, so a target with nothing set
		/// serializes to zero bytes inside its length-delimited wrapper.
		/// </summary>
		private int _alreadyTarget;
		[ProtoMember(2, IsRequired = false, Name=@"alreadyTarget", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int alreadyTarget
		{
			get { return _alreadyTarget; }
			set { _alreadyTarget = value; }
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
