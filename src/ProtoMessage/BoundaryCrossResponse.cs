/*
 * Returns an int id and an int isCross under a message id preset to MID.BoundaryCrossRes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoundaryCrossResponse")]
	public partial class BoundaryCrossResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BoundaryCrossRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BoundaryCrossRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An int rather than a bool, so values other than 0 and 1 pass through unchanged; 0 is not
		/// written, and a reader that lacks tag 3 sees 0.
		/// </summary>
		private int _isCross = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isCross", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isCross
		{
			get { return _isCross; }
			set { _isCross = value; }
		}
		/// <summary>
		/// Unrecognized tags, such as any beyond 3, are stored here and written back when the
		/// message is re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
