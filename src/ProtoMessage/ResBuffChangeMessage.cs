/*
 * Pushes buff changes tied to one sourceId. It carries a list of BuffInfo records, and each record
 * holds its own person id and its own BuffAttribute list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ResBuffChangeMessage")]
  public class ResBuffChangeMessage : IExtensible
  {
    
    private MID _msgID = MID.ResBuffChange;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ResBuffChange)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _sourceId;
    [ProtoMember(2, IsRequired = false, Name=@"sourceId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long sourceId
    {
      get { return _sourceId; }
      set { _sourceId = value; }
    }
    /// <summary>
    /// Each BuffInfo is written as a separate length-prefixed entry under tag 3. An empty list
    /// sends only msgID and sourceId, and even those are left out when they equal their defaults.
    /// </summary>
    private readonly List<BuffInfo> _buffInfo = new List<BuffInfo>();
    [ProtoMember(3, Name=@"buffInfo", DataFormat = DataFormat.Default)]
    public List<BuffInfo> buffInfo
    {
      get { return _buffInfo; }
    }
  
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
