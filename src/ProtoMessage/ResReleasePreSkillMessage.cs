/*
 * Describes a skill release notice. PreSkillInfo gathers the attacker id, skill id, position, a Y
 * direction, a target id and an integer type. ResReleasePreSkillMessage wraps one such record
 * under its own msgID. The data nests three levels deep: the wrapper, then PreSkillInfo, then the
 * Vector3 position, each as a length-prefixed embedded message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"PreSkillInfo")]
  public class PreSkillInfo : IExtensible
  {
    private long _attackId;
    [ProtoMember(1, IsRequired = false, Name=@"attackId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long attackId
    {
      get { return _attackId; }
      set { _attackId = value; }
    }
    private int _skillID;
    [ProtoMember(2, IsRequired = false, Name=@"skillID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillID
    {
      get { return _skillID; }
      set { _skillID = value; }
    }
    /// <summary>
    /// Null by default. When unset, no field 3 is written and position reads back null, so
    /// consumers need a null check before using the coordinates.
    /// </summary>
    private Vector3 _position;
    [ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Vector3 position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// A 4-byte fixed32 float. 0.0 is left out and cannot be told apart from a value that was never
    /// set.
    /// </summary>
    private float _dircetionY;
    [ProtoMember(4, IsRequired = false, Name=@"dircetionY", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float dircetionY
    {
      get { return _dircetionY; }
      set { _dircetionY = value; }
    }
    /// <summary>
    /// Zero means absent on the wire, so a target id of 0 and no target decode the same way.
    /// </summary>
    private long _targetID;
    [ProtoMember(5, IsRequired = false, Name=@"targetID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long targetID
    {
      get { return _targetID; }
      set { _targetID = value; }
    }
    private int _type;
    [ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"ResReleasePreSkillMessage")]
  public class ResReleasePreSkillMessage : IExtensible
  {
    
    private MID _msgID = MID.ResReleasePreSkill;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResReleasePreSkill)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Null when not set. A message with no preSkill carries only msgID, or nothing at all when
    /// msgID is at its default.
    /// </summary>
    private PreSkillInfo _preSkill;
    [ProtoMember(2, IsRequired = false, Name=@"preSkill", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PreSkillInfo preSkill
    {
      get { return _preSkill; }
      set { _preSkill = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
