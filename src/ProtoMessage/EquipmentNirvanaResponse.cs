/*
 * Reply under message id EquipmentNirvanaRes carrying a status code, the item id, a model id and a
 * repeated list of NirvanaAttr entries. The field numbers differ from the sibling replies: status
 * takes 2, so the item id moves to 3, the model id to 4 and the list to 5. A peer must use these
 * numbers, not the ones in EquipmentClearResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentNirvanaResponse")]
	public partial class EquipmentNirvanaResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentNirvanaRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentNirvanaRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Status 0 is the default and is never written, so a reader cannot tell an explicit 0 from
		/// a missing status.
		/// </summary>
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// Each NirvanaAttr is a nested message under tag 5. Decoding adds to this existing list
		/// rather than replacing it.
		/// </summary>
		private readonly List<NirvanaAttr> _nirvanaAttr = new List<NirvanaAttr>();
		[global::ProtoBuf.ProtoMember(5, Name=@"nirvanaAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NirvanaAttr> nirvanaAttr
		{
			get { return _nirvanaAttr; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
