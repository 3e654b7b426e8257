/*
 * Reports a PK value as a single int next to the fixed msgID, with no person id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ResPkValueChangeMessage")]
  public class ResPkValueChangeMessage : IExtensible
  {
    
    private MID _msgID = MID.ResPkValueChange;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResPkValueChange)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// The type allows negative values, but as TwosComplement varints each one takes 10 bytes. Zero
    /// is not written at all.
    /// </summary>
    private int _pkValue;
    [ProtoMember(2, IsRequired = false, Name=@"pkValue", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pkValue
    {
      get { return _pkValue; }
      set { _pkValue = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
