/*
 * Response carrying one XianwuTokenTask embedded under tag 2, the single-item counterpart of
 * XianwuTokenTaskListResponse.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenTaskOneResponse")]
	public class XianwuTokenTaskOneResponse : IExtensible
	{
		public XianwuTokenTaskOneResponse() {}
		
		private MID _msgID = MID.XianwuTokenTaskOneRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenTaskOneRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Starts null with a null default, so the task field is omitted when unset. A receiver
		/// must check for null before reading modelId, status or alreadyNum.
		/// </summary>
		private XianwuTokenTask _xianwuTokenTask = null;
		[ProtoMember(2, IsRequired = false, Name=@"xianwuTokenTask", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public XianwuTokenTask xianwuTokenTask
		{
			get { return _xianwuTokenTask; }
			set { _xianwuTokenTask = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
