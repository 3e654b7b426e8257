/*
 * Sends a batch of skill cooldown entries, each a SkillCdSubInfo holding a skill id, a loseCDTime
 * and a person id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ResReduceSkillCdMessage")]
  public class ResReduceSkillCdMessage : IExtensible
  {
    
    private MID _msgID = MID.ResReduceSkillCd;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResReduceSkillCd)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// The list is readonly and decoding appends to it. Reusing an instance for a second decode
    /// keeps the earlier entries as well.
    /// </summary>
    private readonly List<SkillCdSubInfo> _skillInfo = new List<SkillCdSubInfo>();
    [ProtoMember(2, Name=@"skillInfo", DataFormat = DataFormat.Default)]
    public List<SkillCdSubInfo> skillInfo
    {
      get { return _skillInfo; }
    }
  
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
