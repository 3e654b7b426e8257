/*
 * Nested element describing one task as three integers: modelId, status and alreadyNum. It has no
 * msgID because it travels inside XianwuTokenTaskListResponse and XianwuTokenTaskOneResponse
 * rather than as a message of its own.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenTask")]
	public class XianwuTokenTask : IExtensible
	{
		public XianwuTokenTask() {}
		
		private int _modelId;
		[ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// status is an opaque integer here, since this class defines no values for it; 0 is
		/// omitted on the wire.
		/// </summary>
		private int _status;
		[ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private int _alreadyNum;
		[ProtoMember(3, IsRequired = false, Name=@"alreadyNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int alreadyNum
		{
			get { return _alreadyNum; }
			set { _alreadyNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
