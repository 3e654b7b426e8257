/*
 * Reports the cooldown state of one skill for one person: the skill id, a loseCDTime long, the
 * person id and a use type. It carries the same skill id and loseCDTime pair as SkillCdSubInfo,
 * but for a single skill and with a long personId.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ResSkillCoolingMessage")]
  public class ResSkillCoolingMessage : IExtensible
  {
    
    private MID _msgID = MID.ResSkillCooling;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResSkillCooling)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private int _skillId;
    [ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    /// <summary>
    /// A 64-bit varint, so the full long range fits. Large positive values take up to 9 bytes and
    /// negative values take 10.
    /// </summary>
    private long _loseCDTime;
    [ProtoMember(3, IsRequired = false, Name=@"loseCDTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long loseCDTime
    {
      get { return _loseCDTime; }
      set { _loseCDTime = value; }
    }
    private long _personId;
    [ProtoMember(4, IsRequired = false, Name=@"personId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    /// <summary>
    /// 0 is the default and is not sent, so a use type of 0 is indistinguishable from a missing
    /// one.
    /// </summary>
    private int _useType;
    [ProtoMember(5, IsRequired = false, Name=@"useType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int useType
    {
      get { return _useType; }
      set { _useType = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
