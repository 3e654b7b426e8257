/*
 * One ranking entry holding a playerName string at tag 1 and a layer int at tag 2, with no msgID;
 * BabelRankResponse carries a list of these.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BableStarRankInfo")]
	public partial class BableStarRankInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Defaults to the empty string, which is not sent. Non-empty names are written as
		/// length-prefixed UTF-8 bytes.
		/// </summary>
		private string _playerName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _layer = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int layer
		{
			get { return _layer; }
			set { _layer = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
