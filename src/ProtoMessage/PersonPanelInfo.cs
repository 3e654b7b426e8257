/*
 * Describes one player's panel as fifteen optional protobuf fields: nine ints and two longs, all
 * varint-encoded, plus four strings. Every numeric field defaults to zero and every string to
 * empty, with attribute and initializer agreeing. Default values are therefore left off the wire
 * and reappear from the initializers when read. A zero number and an absent one are
 * indistinguishable to the receiver, as are an empty string and a missing one. Unknown tags are
 * kept in the extension object, so a newer peer's extra fields survive a read followed by a
 * rewrite.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonPanelInfo")]
	[global::System.Serializable]
	public class PersonPanelInfo : IExtensible
	{
		private int _sex;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sex
		{
			get { return _sex; }
			set { _sex = value; }
		}

		private int _job;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}

		private int _level;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Held as a 32-bit int, so values range from -2,147,483,648 to 2,147,483,647. Negative
		/// values would cost ten bytes as varints.
		/// </summary>
		private int _fight;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}

		private int _wingId;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wingId
		{
			get { return _wingId; }
			set { _wingId = value; }
		}

		private int _fashionId;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fashionId
		{
			get { return _fashionId; }
			set { _fashionId = value; }
		}

		/// <summary>
		/// Same varint encoding as the ints. A zero guildId is not written, so an entry with no
		/// guild costs no bytes for this field.
		/// </summary>
		private long _guildId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long guildId
		{
			get { return _guildId; }
			set { _guildId = value; }
		}

		private long _teamId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}

		/// <summary>
		/// Starts empty rather than null, so reading a message without field 9 yields an empty
		/// string.
		/// </summary>
		private string _playerName = string.Empty;

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}

		private string _guildName = string.Empty;

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}

		/// <summary>
		/// Only tag 11 identifies this field on the wire. Renaming the property leaves old data
		/// readable, whereas changing the number breaks every peer.
		/// </summary>
		private int _WeaponId;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "WeaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WeaponId
		{
			get { return _WeaponId; }
			set { _WeaponId = value; }
		}

		private int _IntensifyAwaken;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IntensifyAwaken
		{
			get { return _IntensifyAwaken; }
			set { _IntensifyAwaken = value; }
		}

		private int _weaponUpLevel;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weaponUpLevel
		{
			get { return _weaponUpLevel; }
			set { _weaponUpLevel = value; }
		}

		/// <summary>
		/// Strings are length-prefixed UTF-8. An empty headFrame matches the default and is
		/// omitted.
		/// </summary>
		private string _headFrame = string.Empty;

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headFrame
		{
			get { return _headFrame; }
			set { _headFrame = value; }
		}

		/// <summary>
		/// Like headFrame, starts empty and is omitted when empty.
		/// </summary>
		private string _headUrl = string.Empty;

		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "headUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headUrl
		{
			get { return _headUrl; }
			set { _headUrl = value; }
		}
		/// <summary>
		/// Null until protobuf-net meets an unknown field or an extension is requested with
		/// createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
