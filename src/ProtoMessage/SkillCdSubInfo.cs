/*
 * Describes one cooldown entry inside ResReduceSkillCdMessage: a skill id, a loseCDTime and a
 * person id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"SkillCdSubInfo")]
  public class SkillCdSubInfo : IExtensible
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
    /// Same type and encoding as ResSkillCoolingMessage.loseCDTime, so values can be copied between
    /// the two unchanged.
    /// </summary>
    private long _loseCDTime;
    [ProtoMember(2, IsRequired = false, Name=@"loseCDTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long loseCDTime
    {
      get { return _loseCDTime; }
      set { _loseCDTime = value; }
    }
    /// <summary>
    /// This personId is 32-bit, while the other messages here use a long for the same name, so
    /// values held here are limited to the int range.
    /// </summary>
    private int _personId;
    [ProtoMember(3, IsRequired = false, Name=@"personId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
