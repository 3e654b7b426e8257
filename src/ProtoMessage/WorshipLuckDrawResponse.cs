/*
 * Response reporting a draw: msgID under tag 1, then index and status as integers under tags 2 and
 * 3. A field left at its declared default is not written, so a reader sees 0 for an absent index
 * or status.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"WorshipLuckDrawResponse")]
	public class WorshipLuckDrawResponse : IExtensible
	{
		public WorshipLuckDrawResponse() {}
		
		private MID _msgID = MID.WorshipLuckDrawRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipLuckDrawRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Written as a plain varint without zigzag, so 3 takes one byte while -1 would take ten.
		/// </summary>
		private int _index;
		[ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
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
