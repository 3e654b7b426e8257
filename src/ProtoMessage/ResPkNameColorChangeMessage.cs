/*
 * Announces a new name colour value for one person, identified by personId. The colour is a plain
 * integer with no range checks here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ResPkNameColorChangeMessage")]
  public class ResPkNameColorChangeMessage : IExtensible
  {
    /// <summary>
    /// msgID starts at ResPkNameColorChange and defaults to it, so the field is only written when
    /// it is set to a different id.
    /// </summary>
    private MID _msgID = MID.ResPkNameColorChange;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResPkNameColorChange)]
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
    /// A colour of 0 is the default and is not sent. The receiver still sees 0 because that is the
    /// field's initial value.
    /// </summary>
    private int _nameColor;
    [ProtoMember(3, IsRequired = false, Name=@"nameColor", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int nameColor
    {
      get { return _nameColor; }
      set { _nameColor = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
