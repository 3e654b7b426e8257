/*
 * Holds a fight settings exchange. ReqFightSetMessage and ResFightSetMessage share field numbers 2
 * to 6 with the same types and formats, and differ only in the MID their msgID starts at. Because
 * the layouts match, settings can be copied field for field from a request into a response. Floats
 * are always 4 bytes, ints are varints, and any value equal to zero is left off the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ReqFightSetMessage")]
  public class ReqFightSetMessage : IExtensible
  {
    
    private MID _msgID = MID.ReqFightSet;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ReqFightSet)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// FixedSize writes each float as a 4-byte fixed32 value. 0.0 equals the default and is not
    /// written, so an unset range and a range of 0 read back the same.
    /// </summary>
    private float _range;
    [ProtoMember(2, IsRequired = false, Name=@"range", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float range
    {
      get { return _range; }
      set { _range = value; }
    }
    private float _take_pills;
    [ProtoMember(3, IsRequired = false, Name=@"take_pills", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float take_pills
    {
      get { return _take_pills; }
      set { _take_pills = value; }
    }
    /// <summary>
    /// Skill ids are sent as an unpacked repeated varint field, so each entry carries its own tag
    /// and the order is kept as written. An empty list sends nothing and decodes as an empty list,
    /// not null.
    /// </summary>
    private readonly List<int> _use_skills = new List<int>();
    [ProtoMember(4, Name=@"use_skills", DataFormat = DataFormat.TwosComplement)]
    public List<int> use_skills
    {
      get { return _use_skills; }
    }

    private int _pickUpType;
    [ProtoMember(5, IsRequired = false, Name=@"pickUpType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pickUpType
    {
      get { return _pickUpType; }
      set { _pickUpType = value; }
    }

    /// <summary>
    /// Unlike take_pills, this field is an int varint rather than a float.
    /// </summary>
    private int _take_buyDrug;
    [ProtoMember(6, IsRequired = false, Name=@"take_buyDrug", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int take_buyDrug
    {
      get { return _take_buyDrug; }
      set { _take_buyDrug = value; }
    }
    private IExtension extensionObject;
    
    /// <summary>
    /// Tags that this contract does not know are kept here and re-emitted, so a newer sender's
    /// extra settings survive a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This mirrors the request. Keep its tags and formats in step with ReqFightSetMessage, or the
  /// two layouts stop matching.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ResFightSetMessage")]
  public class ResFightSetMessage : IExtensible
  {
    
    private MID _msgID = MID.ResFightSet;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResFightSet)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private float _range;
    [ProtoMember(2, IsRequired = false, Name=@"range", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float range
    {
      get { return _range; }
      set { _range = value; }
    }
    private float _take_pills;
    [ProtoMember(3, IsRequired = false, Name=@"take_pills", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float take_pills
    {
      get { return _take_pills; }
      set { _take_pills = value; }
    }
    /// <summary>
    /// Like the request's list, this one is appended to during decode and is never replaced.
    /// </summary>
    private readonly List<int> _use_skills = new List<int>();
    [ProtoMember(4, Name=@"use_skills", DataFormat = DataFormat.TwosComplement)]
    public List<int> use_skills
    {
      get { return _use_skills; }
    }

    private int _pickUpType;
    [ProtoMember(5, IsRequired = false, Name=@"pickUpType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pickUpType
    {
      get { return _pickUpType; }
      set { _pickUpType = value; }
    }

    private int _take_buyDrug;
    [ProtoMember(6, IsRequired = false, Name=@"take_buyDrug", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int take_buyDrug
    {
      get { return _take_buyDrug; }
      set { _take_buyDrug = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
