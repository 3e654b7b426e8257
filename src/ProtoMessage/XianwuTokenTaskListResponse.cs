/*
 * Response returning a list of XianwuTokenTask entries under tag 2, each written as a
 * length-delimited embedded message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{

	[Serializable, ProtoContract(Name=@"XianwuTokenTaskListResponse")]
	public class XianwuTokenTaskListResponse : IExtensible
	{
		public XianwuTokenTaskListResponse() {}
		
		private MID _msgID = MID.XianwuTokenTaskListRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenTaskListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list is held through a read-only reference, so it is never null. An empty list is
		/// written as nothing, and a reader merging into an existing instance appends to the tasks
		/// already present.
		/// </summary>
		private readonly List<XianwuTokenTask> _taskList = new List<XianwuTokenTask>();
		[ProtoMember(2, Name=@"taskList", DataFormat = DataFormat.Default)]
		public List<XianwuTokenTask> taskList
		{
			get { return _taskList; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
