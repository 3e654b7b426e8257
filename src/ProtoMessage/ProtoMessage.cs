/*
 * Defines protobuf-net wire contracts for a set of plain data messages. Nothing here runs logic
 * beyond property access and the extension hook. Every class except FashionShop, FashionInfo and
 * FashionCondition carries msgID at tag 1, and each of those classes initialises it to a different
 * MID member. FashionShop is nested in three responses and FashionInfo in two list responses,
 * while FashionCondition and ItemUseInfo appear as repeated children, so the serializer walks from
 * an outer message into these types. Collections are get-only and filled in place on decode, and
 * every class keeps unrecognised fields in its own private extension object so they survive a
 * decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ProtoMessage{
    [Serializable, ProtoContract(Name=@"FashionCultureInfoResponse")]
  public partial class FashionCultureInfoResponse : IExtensible
  {
    /// <summary>
    /// The initialiser gives a new instance its own MID value instead of zero. Because the
    /// DefaultValue below matches it, protobuf-net does not write tag 1 while msgID holds this
    /// value, so the encoded bytes of a default instance contain no tag 1 at all. A decoder that
    /// finds no tag 1 keeps the initialiser's value.
    /// </summary>
    private MID _msgID = MID.FashionCultureInfoRes;
    /// <summary>
    /// Fields are identified on the wire by tag number, not by property name, so renumbering any
    /// ProtoMember breaks compatibility with existing data or peers. Name only sets the field name
    /// used when a schema is generated.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionCultureInfoRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _type = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values are compact (300
    /// becomes the two bytes AC 02), but a negative value is sign-extended to 64 bits and takes ten
    /// bytes. A value of 0 matches DefaultValue and is not written.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _illusionId = default(int);
    /// <summary>
    /// As with every optional int here, a 0 and an absent field look the same on the wire, so a
    /// reader cannot tell whether the sender set 0 or left it unset.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"illusionId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int illusionId
    {
      get { return _illusionId; }
      set { _illusionId = value; }
    }

    private int _exp = default(int);
    /// <summary>
    /// This exp is tag 4, while FashionShop has an exp at tag 2. Tag numbering is independent per
    /// message, so the two never collide.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _modelId = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    private int _rankModelId = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"rankModelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rankModelId
    {
      get { return _rankModelId; }
      set { _rankModelId = value; }
    }
    /// <summary>
    /// The list is readonly and exposed without a setter, so protobuf-net decodes tag 7 by calling
    /// Add on this existing list. Decoding into an instance that already holds items appends rather
    /// than replaces: merging a message with two entries into one holding three leaves five.
    /// </summary>
    private readonly List<ItemUseInfo> _itemUseInfoList = new List<ItemUseInfo>();
    /// <summary>
    /// There is no IsRequired or DefaultValue here. An empty list writes nothing, and each element
    /// is written as its own length-delimited tag 7 entry in list order, which the decoder
    /// preserves.
    /// </summary>
    [ProtoMember(7, Name=@"itemUseInfoList", DataFormat = DataFormat.Default)]
    public List<ItemUseInfo> itemUseInfoList
    {
      get { return _itemUseInfoList; }
    }
      
    private bool _isUnlock = default(bool);
    /// <summary>
    /// A bool with DataFormat.Default encodes as a varint 0 or 1. False equals DefaultValue and is
    /// omitted, so only true ever appears on the wire.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name=@"isUnlock", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool isUnlock
    {
      get { return _isUnlock; }
      set { _isUnlock = value; }
    }
    /// <summary>
    /// IsPacked is not set, so each element gets its own tag 9 key. A list [1,2,3] therefore costs
    /// three key bytes plus three value bytes, and duplicates and order are kept exactly as given.
    /// </summary>
    private readonly List<int> _unlockRankList = new List<int>();
    [ProtoMember(9, Name=@"unlockRankList", DataFormat = DataFormat.TwosComplement)]
    public List<int> unlockRankList
    {
      get { return _unlockRankList; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they are kept when a message is
    /// decoded and encoded again. It stays null until storage is requested through the hook below.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. Extensible.GetExtensionObject creates the store through the ref parameter when
    /// createIfMissing is true; otherwise it can return null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionActivationRequest")]
  public partial class FashionActivationRequest : IExtensible
  {
    /// <summary>
    /// This message holds only msgID and type. If type is 0 and msgID is at its default, the
    /// encoded message has no fields and is zero bytes long, yet a decoder still builds a valid
    /// instance with both values restored.
    /// </summary>
    private MID _msgID = MID.FashionActivationReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionActivationReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionCultureUpLevelRequest")]
  public partial class FashionCultureUpLevelRequest : IExtensible
  {
    /// <summary>
    /// Carries type at tag 2 and cultureType at tag 4 as separate fields. A sender sets each one
    /// independently, since nothing in the class ties one to the other.
    /// </summary>
    private MID _msgID = MID.FashionCultureUpLevelReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionCultureUpLevelReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _itemModelId = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"itemModelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemModelId
    {
      get { return _itemModelId; }
      set { _itemModelId = value; }
    }

    private int _cultureType = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"cultureType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cultureType
    {
      get { return _cultureType; }
      set { _cultureType = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionCultureUpLevelResponse")]
  public partial class FashionCultureUpLevelResponse : IExtensible
  {
    /// <summary>
    /// The response puts cultureType at tag 2, the tag the request uses for type. Bytes decoded as
    /// the other of these two classes would land in a different property without any error.
    /// </summary>
    private MID _msgID = MID.FashionCultureUpLevelRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionCultureUpLevelRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _cultureType = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"cultureType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cultureType
    {
      get { return _cultureType; }
      set { _cultureType = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionCultureSoulBeadUseRequest")]
  public partial class FashionCultureSoulBeadUseRequest : IExtensible
  {
    /// <summary>
    /// The only payload is itemModelId at tag 2. A zero id is not written, so the decoded value is
    /// 0 either way.
    /// </summary>
    private MID _msgID = MID.FashionCultureSoulBeadUseReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionCultureSoulBeadUseReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _itemModelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"itemModelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemModelId
    {
      get { return _itemModelId; }
      set { _itemModelId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionCultureAdvancedRequest")]
  public partial class FashionCultureAdvancedRequest : IExtensible
  {
    /// <summary>
    /// Has the same fields and tags as FashionActivationRequest. Apart from a non-default msgID,
    /// the two encode identically.
    /// </summary>
    private MID _msgID = MID.FashionCultureAdvancedReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionCultureAdvancedReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"FashionShopRequest")]
  public partial class FashionShopRequest : IExtensible
  {
    /// <summary>
    /// Declares no payload beyond msgID, which is omitted at its default, so a default instance
    /// serialises to an empty byte sequence.
    /// </summary>
    private MID _msgID = MID.FashionShopReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionShopReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionShopResponse")]
  public partial class FashionShopResponse : IExtensible
  {
    private MID _msgID = MID.FashionShopRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionShopRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// A null shop is not written. When tag 2 is absent on decode the property stays null, so
    /// readers must check it before reading level or exp.
    /// </summary>
    private FashionShop _shop = null;
    [ProtoMember(2, IsRequired = false, Name=@"shop", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public FashionShop shop
    {
      get { return _shop; }
      set { _shop = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionShop")]
  public partial class FashionShop : IExtensible
  {
    /// <summary>
    /// A nested message with no msgID of its own. A non-null shop whose level and exp are both 0
    /// has an empty body, but the parent still writes tag 2 with length 0, so decoding yields a
    /// non-null FashionShop rather than null.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// A zero exp is skipped like level, so an all-zero shop contributes only the parent's key and
    /// length byte.
    /// </summary>
    private int _exp = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionShopUpRequest")]
  public partial class FashionShopUpRequest : IExtensible
  {
    /// <summary>
    /// Same shape as FashionShopRequest, holding only msgID. Both encode to zero bytes when msgID
    /// holds each class's default.
    /// </summary>
    private MID _msgID = MID.FashionShopUpReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionShopUpReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionShopUpResponse")]
  public partial class FashionShopUpResponse : IExtensible
  {
    private MID _msgID = MID.FashionShopUpRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionShopUpRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// Same tag and type as FashionShopResponse.shop, so the nested bytes are laid out identically
    /// in both responses.
    /// </summary>
    private FashionShop _shop = null;
    [ProtoMember(2, IsRequired = false, Name=@"shop", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public FashionShop shop
    {
      get { return _shop; }
      set { _shop = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionListRequest")]
  public partial class FashionListRequest : IExtensible
  {
    /// <summary>
    /// Another msgID-only message; its default instance encodes to no bytes.
    /// </summary>
    private MID _msgID = MID.FashionListReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionListReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionListResponse")]
  public partial class FashionListResponse : IExtensible
  {
    private MID _msgID = MID.FashionListRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionListRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Each FashionInfo is a separate tag 2 entry appended in order to this readonly list. An empty
    /// list writes nothing, so an all-default response again encodes to zero bytes.
    /// </summary>
    private readonly List<FashionInfo> _fashionInfo = new List<FashionInfo>();
    [ProtoMember(2, Name=@"fashionInfo", DataFormat = DataFormat.Default)]
    public List<FashionInfo> fashionInfo
    {
      get { return _fashionInfo; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionInfo")]
  public partial class FashionInfo : IExtensible
  {
    private int _modelId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    /// <summary>
    /// isLock is an int, not a bool, so any value passes through the serializer unchanged. It is
    /// omitted only when it is 0.
    /// </summary>
    private int _isLock = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"isLock", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int isLock
    {
      get { return _isLock; }
      set { _isLock = value; }
    }

    /// <summary>
    /// A 64-bit varint: zero is omitted, and a negative value takes ten bytes, as a negative int
    /// does.
    /// </summary>
    private long _time = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Each FashionCondition is written even when its own field is 0, as an entry with an empty
    /// body. A list of three zero conditions therefore decodes back to three elements, not to an
    /// empty list.
    /// </summary>
    private readonly List<FashionCondition> _condition = new List<FashionCondition>();
    [ProtoMember(4, Name=@"condition", DataFormat = DataFormat.Default)]
    public List<FashionCondition> condition
    {
      get { return _condition; }
    }
  
    /// <summary>
    /// protobuf-net writes members in tag order (timeType before stars), but decoding accepts tags
    /// in any order, so a peer that writes them differently still decodes correctly.
    /// </summary>
    private int _timeType = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"timeType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int timeType
    {
      get { return _timeType; }
      set { _timeType = value; }
    }

    private int _stars = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"stars", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int stars
    {
      get { return _stars; }
      set { _stars = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionCondition")]
  public partial class FashionCondition : IExtensible
  {
    /// <summary>
    /// Each entry in FashionInfo.condition is a length-delimited sub-message. A condition of 5
    /// costs four bytes in the parent (key 22, length 02, inner key 08, value 05), where an
    /// unpacked repeated int would cost two.
    /// </summary>
    private int _condition = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"condition", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int condition
    {
      get { return _condition; }
      set { _condition = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionUnLockRequest")]
  public partial class FashionUnLockRequest : IExtensible
  {
    private MID _msgID = MID.FashionUnLockReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionUnLockReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// modelId 0 is not written, so a request built without setting it decodes with modelId 0.
    /// </summary>
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionUnLockResponse")]
  public partial class FashionUnLockResponse : IExtensible
  {
    /// <summary>
    /// Combines modelId, an optional nested FashionShop and a long time. Any of them may be absent
    /// on the wire, each falling back to 0 or null on decode.
    /// </summary>
    private MID _msgID = MID.FashionUnLockRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionUnLockRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    /// <summary>
    /// Same nested FashionShop at tag 3 here, whereas the shop responses use tag 2. Code reading
    /// raw bytes must use the tag that belongs to each class.
    /// </summary>
    private FashionShop _shop = null;
    [ProtoMember(3, IsRequired = false, Name=@"shop", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public FashionShop shop
    {
      get { return _shop; }
      set { _shop = value; }
    }

    /// <summary>
    /// A long varint at tag 4. It is omitted at 0, so a decoded 0 can mean either unset or zero.
    /// </summary>
    private long _time = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionPutRequest")]
  public partial class FashionPutRequest : IExtensible
  {
    private MID _msgID = MID.FashionPutReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionPutReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    /// <summary>
    /// An isEquip of false is omitted, leaving only modelId and, if non-default, msgID on the wire.
    /// </summary>
    private bool _isEquip = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"isEquip", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool isEquip
    {
      get { return _isEquip; }
      set { _isEquip = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionPutResponse")]
  public partial class FashionPutResponse : IExtensible
  {
    /// <summary>
    /// FashionPutRequest and FashionPutResponse declare the same fields at the same tags. When each
    /// holds its own default msgID, their encoded bodies are byte-for-byte identical.
    /// </summary>
    private MID _msgID = MID.FashionPutRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionPutRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    /// <summary>
    /// As in the request, false is not written, so only true is visible in the encoded bytes.
    /// </summary>
    private bool _isEquip = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"isEquip", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool isEquip
    {
      get { return _isEquip; }
      set { _isEquip = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionInfoResponse")]
  public partial class FashionInfoResponse : IExtensible
  {
    private MID _msgID = MID.FashionInfoRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionInfoRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Same FashionInfo element type and tag 2 as FashionListResponse.fashionInfo, so the list
    /// bytes decode the same way in either class. Like that list, it is appended to in place on
    /// decode.
    /// </summary>
    private readonly List<FashionInfo> _info = new List<FashionInfo>();
    [ProtoMember(2, Name=@"info", DataFormat = DataFormat.Default)]
    public List<FashionInfo> info
    {
      get { return _info; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionLockResponse")]
  public partial class FashionLockResponse : IExtensible
  {
    private MID _msgID = MID.FashionLockRes;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionLockRes)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// The only payload; a modelId of 0 leaves this message with no written fields when msgID is at
    /// its default.
    /// </summary>
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"FashionUpStarsRequest")]
  public partial class FashionUpStarsRequest : IExtensible
  {
    private MID _msgID = MID.FashionUpStarsReq;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(MID.FashionUpStarsReq)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }

    /// <summary>
    /// Written as a plain varint, so a negative modelId would cost ten bytes.
    /// </summary>
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }

    /// <summary>
    /// Same lazy, per-instance extension store as every other class here. Copying a message by
    /// reassigning properties does not carry unknown fields across, because this field is private
    /// to each instance.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
