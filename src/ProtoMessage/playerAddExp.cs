/*
 * Reports an experience gain as a source enum and a 64-bit amount, both optional varint fields.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "playerAddExp")]
	[global::System.Serializable]
	public class playerAddExp : IExtensible
	{
		/// <summary>
		/// Defaults to kill_monster in both the initializer and the attribute. That source is never
		/// written, and it is what a reader gets when field 1 is absent.
		/// </summary>
		private Experience_Source _experience_Source = Experience_Source.kill_monster;

		[global::System.ComponentModel.DefaultValueAttribute(Experience_Source.kill_monster)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "experience_Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Experience_Source experience_Source
		{
			get { return _experience_Source; }
			set { _experience_Source = value; }
		}

		/// <summary>
		/// A zero amount is not written, and a negative one would take ten bytes as a varint.
		/// </summary>
		private long _addExp;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long addExp
		{
			get { return _addExp; }
			set { _addExp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
