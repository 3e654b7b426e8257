/*
 * Defines the skill learn and upgrade exchange. The request sends one SkillInfo (skill id and
 * level) plus an integer type. The response returns a person id and a list of SkillInfo entries.
 * SkillInfo is the shared element type, so changing its tags affects both directions. Each message
 * starts with its own MID so the receiver can route it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ReqLearnSkillUpLevelMessage")]
  public class ReqLearnSkillUpLevelMessage : IExtensible
  {
    private MID _msgID = MID.ReqLearnSkillUpLevel;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ReqLearnSkillUpLevel)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Null unless set. A request built without it has no field 2 and decodes with skillInfo null.
    /// </summary>
    private SkillInfo _skillInfo;
    [ProtoMember(2, IsRequired = false, Name=@"skillInfo", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public SkillInfo skillInfo
    {
      get { return _skillInfo; }
      set { _skillInfo = value; }
    }
    /// <summary>
    /// Zero is the default and is not written, so a type of 0 cannot be told apart from an absent
    /// field.
    /// </summary>
    private int _type;
    [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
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
  
  [Serializable, ProtoContract(Name=@"ResLearnSkillUpLevelMessage")]
  public class ResLearnSkillUpLevelMessage : IExtensible
  {
    private MID _msgID = MID.ResLearnSkillUpLevel;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResLearnSkillUpLevel)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _personId;
    [ProtoMember(2, IsRequired = false, Name=@"personId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    /// <summary>
    /// Repeated field 3, filled by appending during decode. The getter always returns the same list
    /// instance, so callers add entries instead of assigning a new list.
    /// </summary>
    private readonly List<SkillInfo> _skillInfo = new List<SkillInfo>();
    [ProtoMember(3, Name=@"skillInfo", DataFormat = DataFormat.Default)]
    public List<SkillInfo> skillInfo
    {
      get { return _skillInfo; }
    }
  
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields default to 0 and are left out at 0. An entry for skill 0 at level 0 therefore
  /// encodes as an empty embedded message, which in a list is two bytes: the tag and a zero length.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SkillInfo")]
  public class SkillInfo : IExtensible
  {
    private int _skillID;
    [ProtoMember(1, IsRequired = false, Name=@"skillID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillID
    {
      get { return _skillID; }
      set { _skillID = value; }
    }
    /// <summary>
    /// Level is a plain int varint, so a negative level would cost 10 bytes on the wire.
    /// </summary>
    private int _level;
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
