/*
 * Defines a request and response pair for equipping skills, plus the EquipSkillInfo record that
 * both use. The request carries one EquipSkillInfo and an equipType, and the response carries a
 * list of them. Each message's msgID starts at its own MID value so the receiver can tell them
 * apart. Every field is an optional protobuf-net member, so zero, null or empty values take no
 * bytes on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ReqEquipSkillMessage")]
  public class ReqEquipSkillMessage : IExtensible
  {
    
    private MID _msgID = MID.ReqEquipSkill;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ReqEquipSkill)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private int _equipType;
    [ProtoMember(2, IsRequired = false, Name=@"equipType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int equipType
    {
      get { return _equipType; }
      set { _equipType = value; }
    }
    /// <summary>
    /// Null is the default. A request without a skill writes no field 3 and decodes with equipSkill
    /// still null, so code that reads it needs a null check.
    /// </summary>
    private EquipSkillInfo _equipSkill;
    [ProtoMember(3, IsRequired = false, Name=@"equipSkill", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public EquipSkillInfo equipSkill
    {
      get { return _equipSkill; }
      set { _equipSkill = value; }
    }
    private IExtension extensionObject;
    
    /// <summary>
    /// Fields with tags that are not declared here are kept in extensionObject and written again on
    /// reserialization. With createIfMissing false, the call returns null when no such fields were
    /// read.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"ResEquipSkillMessage")]
  public class ResEquipSkillMessage : IExtensible
  {
    
    private MID _msgID = MID.ResEquipSkill;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResEquipSkill)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// This is a repeated field 2. Each entry is written as its own length-prefixed EquipSkillInfo,
    /// and an empty list writes nothing at all.
    /// </summary>
    private readonly List<EquipSkillInfo> _equipSkill = new List<EquipSkillInfo>();
    [ProtoMember(2, Name=@"equipSkill", DataFormat = DataFormat.Default)]
    public List<EquipSkillInfo> equipSkill
    {
      get { return _equipSkill; }
    }
  
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field numbers 1 to 3 identify the data on the wire. Renumbering or reusing them breaks
  /// messages exchanged with peers that use a different numbering.
  /// </summary>
  [Serializable, ProtoContract(Name=@"EquipSkillInfo")]
  public class EquipSkillInfo : IExtensible
  {
    /// <summary>
    /// TwosComplement is plain varint encoding. Small positive ids take one or two bytes, but any
    /// negative value takes the full 10 bytes.
    /// </summary>
    private long _itemSkillId;
    [ProtoMember(1, IsRequired = false, Name=@"itemSkillId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long itemSkillId
    {
      get { return _itemSkillId; }
      set { _itemSkillId = value; }
    }
    private int _position;
    [ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _itemModelid;
    [ProtoMember(3, IsRequired = false, Name=@"itemModelid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemModelid
    {
      get { return _itemModelid; }
      set { _itemModelid = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
