/*
 * A protobuf-net response describing an invite: a nested RelationObject, an int target, and a
 * minLevel and maxLevel pair, after its MID value. The nested object is a length-delimited
 * submessage, while the other fields are varints. All fields are optional, so null and zero values
 * are skipped when writing.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResInviteTeamMessage")]
	public class ResInviteTeamMessage : global::ProtoBuf.IExtensible
	{

		private RelationObject _inviteObject;
		private int _target;
		private int _minLevel;
		private int _maxLevel;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResInviteTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// The Default format writes this value as a nested message. A null inviteObject is not
		/// written, and a reader that receives none leaves it null, so callers must check before
		/// dereferencing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"inviteObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public RelationObject inviteObject
		{
			get { return _inviteObject; }
			set { _inviteObject = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int target
		{
			get { return _target; }
			set { _target = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int minLevel
		{
			get { return _minLevel; }
			set { _minLevel = value; }
		}
		/// <summary>
		/// This is stored exactly as decoded, with no comparison against minLevel in this class,
		/// and zero is omitted when writing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int maxLevel
		{
			get { return _maxLevel; }
			set { _maxLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResInviteTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
