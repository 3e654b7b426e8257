using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  /// <summary>
  /// Server notice that cooldowns were reduced for a batch of skills. The list may be empty but is
  /// never null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ResReduceSkillCdMessage")]
  public class ResReduceSkillCdMessage : IExtensible
  {
    
    private MID _jalvonorID = MID.ResReduceSkillCd;
    [ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResReduceSkillCd)]
    public MID jalvonorID
    {
      get { return _jalvonorID; }
      set { _jalvonorID = value; }
    }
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
