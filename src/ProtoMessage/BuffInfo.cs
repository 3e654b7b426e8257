/*
 * Holds one entity's buff state as a protobuf-net contract: a type code, a person id, a fight
 * state and a list of BuffAttribute entries. ResBuffChangeMessage carries several of these in its
 * buffInfo list. Scalar fields that equal zero are not written and read back as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"BuffInfo")]
  public class BuffInfo : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _personId;
    [ProtoMember(2, IsRequired = false, Name=@"personId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    private int _fightState;
    [ProtoMember(3, IsRequired = false, Name=@"fightState", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int fightState
    {
      get { return _fightState; }
      set { _fightState = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net appends decoded entries to it.
    /// Deserializing into an instance that already has entries keeps the old ones and adds the new
    /// ones.
    /// </summary>
    private readonly List<BuffAttribute> _buff = new List<BuffAttribute>();
    [ProtoMember(4, Name=@"buff", DataFormat = DataFormat.Default)]
    public List<BuffAttribute> buff
    {
      get { return _buff; }
    }
  
    /// <summary>
    /// Fields whose tags this class does not declare are stored here and written back out on
    /// reserialization, so passing a message on does not drop them.
    /// </summary>
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
