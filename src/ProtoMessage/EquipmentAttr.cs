/*
 * Holds an item's attribute block: three int levels and values at tags 1 to 3, then six repeated
 * lists of BaseAttr, AdditiveAttr and NirvanaAttr messages, and a repeated int list at tag 10.
 * Each message type appears twice, once in a plain list and once in a NotSave list, under separate
 * tags, so the two sets travel independently. All lists are getter-only and are appended to, never
 * replaced, during deserialization.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentAttr")]
	public partial class EquipmentAttr : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A varint at tag 1, skipped at zero.
		/// </summary>
		private int _intensifyLevel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"intensifyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int intensifyLevel
		{
			get { return _intensifyLevel; }
			set { _intensifyLevel = value; }
		}
		private int _refineLevel = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refineLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int refineLevel
		{
			get { return _refineLevel; }
			set { _refineLevel = value; }
		}
		/// <summary>
		/// Tag 3 (byte 0x18). A fight value of 5000 encodes as 0x88 0x27 and takes two bytes.
		/// </summary>
		private int _fight = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}
		/// <summary>
		/// Each BaseAttr is written as tag 0x22, a length, then its bytes. An empty list writes
		/// nothing.
		/// </summary>
		private readonly List<BaseAttr> _baseAttr = new List<BaseAttr>();
		[global::ProtoBuf.ProtoMember(4, Name=@"baseAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BaseAttr> baseAttr
		{
			get { return _baseAttr; }
		}
		/// <summary>
		/// Uses tag 5 separately from baseAttr, so entries here never mix with that list when read.
		/// </summary>
		private readonly List<BaseAttr> _baseAttrNotSave = new List<BaseAttr>();
		[global::ProtoBuf.ProtoMember(5, Name=@"baseAttrNotSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BaseAttr> baseAttrNotSave
		{
			get { return _baseAttrNotSave; }
		}
		private readonly List<AdditiveAttr> _additiveAttr = new List<AdditiveAttr>();
		[global::ProtoBuf.ProtoMember(6, Name=@"additiveAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AdditiveAttr> additiveAttr
		{
			get { return _additiveAttr; }
		}
		private readonly List<AdditiveAttr> _additiveAttrNotSave = new List<AdditiveAttr>();
		[global::ProtoBuf.ProtoMember(7, Name=@"additiveAttrNotSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AdditiveAttr> additiveAttrNotSave
		{
			get { return _additiveAttrNotSave; }
		}
		private readonly List<NirvanaAttr> _nirvanaAttr = new List<NirvanaAttr>();
		[global::ProtoBuf.ProtoMember(8, Name=@"nirvanaAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NirvanaAttr> nirvanaAttr
		{
			get { return _nirvanaAttr; }
		}
		private readonly List<NirvanaAttr> _nirvanaAttrNotSave = new List<NirvanaAttr>();
		[global::ProtoBuf.ProtoMember(9, Name=@"nirvanaAttrNotSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NirvanaAttr> nirvanaAttrNotSave
		{
			get { return _nirvanaAttrNotSave; }
		}
		/// <summary>
		/// Not packed, so each model id gets its own tag: [7, 9] writes 0x50 0x07 0x50 0x09, where
		/// 0x50 is field 10 shifted left by three.
		/// </summary>
		private readonly List<int> _jewelItemModelId = new List<int>();
		[global::ProtoBuf.ProtoMember(10, Name=@"jewelItemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> jewelItemModelId
		{
			get { return _jewelItemModelId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
