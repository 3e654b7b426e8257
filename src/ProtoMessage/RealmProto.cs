/*
 * Declares protobuf-net contracts for choosing a realm by element and for listing and fetching
 * five-spirit records. Requests carry only msgID plus a few ints or an Elements_Type. Responses
 * return RealmPos or FiveSpirit entries, and each FiveSpirit nests a list of AttributeValue pairs,
 * so one response can hold a three-level tree. The ProtoMember tag numbers fix the wire format,
 * and values equal to their DefaultValue attributes are left out when written. The types share no
 * state and need no call order.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace ProtoMessage
{
  /// <summary>
  /// elementType defaults to Elements_Type.metal, so a request for metal writes no tag 2, and a
  /// receiver assumes metal whenever tag 2 is missing. type is an independent int at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name="RealmSelectRequest")]
  public class RealmSelectRequest : IExtensible
  {
    private MID _msgID = MID.RealmSelectReq;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.RealmSelectReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private Elements_Type _elementType = Elements_Type.metal;
    [ProtoMember(2, IsRequired = false, Name="elementType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(Elements_Type.metal)]
    public Elements_Type elementType
    {
      get { return _elementType; }
      set { _elementType = value; }
    }
    private int _type = default(int);
    [ProtoMember(3, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeats elementType and type at tags 3 and 4, one tag higher than in the request, because the
  /// pos list takes tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name="RealmSelectResponse")]
  public class RealmSelectResponse : IExtensible
  {
    private MID _msgID = MID.RealmSelectRes;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.RealmSelectRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Readonly list filled in place: protobuf-net adds one RealmPos per tag-2 entry in wire order,
    /// and a response with no positions writes no tag 2 at all.
    /// </summary>
    private readonly List<ProtoMessage.RealmPos> _pos = new List<ProtoMessage.RealmPos>();
    [ProtoMember(2, Name="pos", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.RealmPos> pos
    {
      get { return _pos; }
    }
  
    private Elements_Type _elementType = Elements_Type.metal;
    [ProtoMember(3, IsRequired = false, Name="elementType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(Elements_Type.metal)]
    public Elements_Type elementType
    {
      get { return _elementType; }
      set { _elementType = value; }
    }
    private int _type = default(int);
    [ProtoMember(4, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Entry holding a long id, an int modelId and an optional nested FiveSpirit.
  /// </summary>
  [Serializable, ProtoContract(Name="RealmPos")]
  public class RealmPos : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    /// <summary>
    /// Starts null and is written only when set. A reader that finds no tag 3 leaves it null, so
    /// code that reads spirit must handle null.
    /// </summary>
    private ProtoMessage.FiveSpirit _spirit = null;
    [ProtoMember(3, IsRequired = false, Name="spirit", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ProtoMessage.FiveSpirit spirit
    {
      get { return _spirit; }
      set { _spirit = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only msgID, so a new instance serializes to zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name="FiveSpiritListRequest")]
  public class FiveSpiritListRequest : IExtensible
  {
    private MID _msgID = MID.FiveSpiritListReq;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.FiveSpiritListReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns FiveSpirit entries at tag 2 and a separate currentModelId at tag 3. Nothing here
  /// requires currentModelId to match an entry's modelId, and 0 serves as both the default and the
  /// absent value.
  /// </summary>
  [Serializable, ProtoContract(Name="FiveSpiritListResponse")]
  public class FiveSpiritListResponse : IExtensible
  {
    private MID _msgID = MID.FiveSpiritListRes;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.FiveSpiritListRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private readonly List<ProtoMessage.FiveSpirit> _spirit = new List<ProtoMessage.FiveSpirit>();
    [ProtoMember(2, Name="spirit", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.FiveSpirit> spirit
    {
      get { return _spirit; }
    }
  
    private int _currentModelId = default(int);
    [ProtoMember(3, IsRequired = false, Name="currentModelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int currentModelId
    {
      get { return _currentModelId; }
      set { _currentModelId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags run 1, 2, 4, 3 in source order, with attributeValue at tag 4 declared before current_exp
  /// at tag 3. This is harmless, because protobuf-net matches fields by tag, not by position.
  /// </summary>
  [Serializable, ProtoContract(Name="FiveSpirit")]
  public class FiveSpirit : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    /// <summary>
    /// One nested AttributeValue per tag-4 entry. The list does no merging, so repeated entries of
    /// the same AttributeType stay as separate elements.
    /// </summary>
    private readonly List<ProtoMessage.AttributeValue> _attributeValue = new List<ProtoMessage.AttributeValue>();
    [ProtoMember(4, Name="attributeValue", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.AttributeValue> attributeValue
    {
      get { return _attributeValue; }
    }
  
    /// <summary>
    /// Plain int at tag 3, omitted while 0, and a negative value would cost ten bytes as a
    /// TwosComplement varint.
    /// </summary>
    private int _current_exp = default(int);
    [ProtoMember(3, IsRequired = false, Name="current_exp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int current_exp
    {
      get { return _current_exp; }
      set { _current_exp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs an AttributeType with an int. type defaults to AttributeType.NONE and value to 0, and
  /// both are left out at those defaults, so such an entry is written as an empty nested message.
  /// </summary>
  [Serializable, ProtoContract(Name="AttributeValue")]
  public class AttributeValue : IExtensible
  {
    private AttributeType _type = AttributeType.NONE;
    [ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(AttributeType.NONE)]
    public AttributeType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _value = default(int);
    [ProtoMember(2, IsRequired = false, Name="value", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// req_type at tag 2 and modelId at tag 3 are both raw ints. The response has its own req_type,
  /// at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name="FiveSpiritGetRequest")]
  public class FiveSpiritGetRequest : IExtensible
  {
    private int _req_type = default(int);
    [ProtoMember(2, IsRequired = false, Name="req_type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int req_type
    {
      get { return _req_type; }
      set { _req_type = value; }
    }
    private int _modelId = default(int);
    [ProtoMember(3, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private MID _msgID = MID.FiveSpiritGetReq;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.FiveSpiritGetReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// msgID is declared after spirit and req_type but still holds tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name="FiveSpiritGetResponse")]
  public class FiveSpiritGetResponse : IExtensible
  {
    private readonly List<ProtoMessage.FiveSpirit> _spirit = new List<ProtoMessage.FiveSpirit>();
    [ProtoMember(2, Name="spirit", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.FiveSpirit> spirit
    {
      get { return _spirit; }
    }
  
    private int _req_type = default(int);
    [ProtoMember(3, IsRequired = false, Name="req_type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int req_type
    {
      get { return _req_type; }
      set { _req_type = value; }
    }
    private MID _msgID = MID.FiveSpiritGetRes;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.FiveSpiritGetRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Repeated int at tag 4 without IsPacked, so each id is written as its own tag-and-varint
    /// pair, keeping order and duplicates as given.
    /// </summary>
    private readonly List<int> _summonModelId = new List<int>();
    [ProtoMember(4, Name="summonModelId", DataFormat = DataFormat.TwosComplement)]
    public List<int> summonModelId
    {
      get { return _summonModelId; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
