/*
 * Record describing one player entry: a 64-bit id, a name string and nine integer fields, under
 * tags 1 to 11. It travels as the elements of ArenaOneChallengePlayersResponse.player. Every field
 * is optional and omitted at its default, so only values that differ from 0 or the empty string
 * cost bytes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneChallengePlayer")]
	public partial class ArenaOneChallengePlayer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A varint-encoded long under key 0x08, and 0 is omitted. It has the same width as
		/// ArenaOneEnterRequest.id, so a value can be copied across without narrowing.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Starts as the empty string rather than null, so a message without tag 2 reads back as
		/// "". An empty name is not written. Non-empty names go as UTF-8 length-delimited bytes
		/// under key 0x12.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// job and sex are plain integers with no range check, so any int value is carried through
		/// unchanged.
		/// </summary>
		private int _job = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int job
		{
			get { return _job; }
			set { _job = value; }
		}
		private int _sex = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int sex
		{
			get { return _sex; }
			set { _sex = value; }
		}
		private int _fight = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}
		/// <summary>
		/// An int rank under tag 7. ArenaOneEnterRequest carries an int rank under its own tag 3,
		/// so the two are matched by property, not by tag number.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _weaponUpLevel = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int weaponUpLevel
		{
			get { return _weaponUpLevel; }
			set { _weaponUpLevel = value; }
		}
		private int _IntensifyAwaken = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int IntensifyAwaken
		{
			get { return _IntensifyAwaken; }
			set { _IntensifyAwaken = value; }
		}
		/// <summary>
		/// Tags 10 and 11 still fit in one key byte: (10 &lt;&lt; 3) | 0 = 0x50 and (11 &lt;&lt; 3)
		/// | 0 = 0x58. Any tag up to 15 fits in one byte, while tag 16 onward would need two.
		/// </summary>
		private int _fashionModelId = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fashionModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fashionModelId
		{
			get { return _fashionModelId; }
			set { _fashionModelId = value; }
		}
		/// <summary>
		/// equipID is a 32-bit int, unlike the 64-bit id above, so values passed in must fit int.
		/// </summary>
		private int _equipID = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"equipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equipID
		{
			get { return _equipID; }
			set { _equipID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
