/*
 * Declares the protobuf-net message contracts for guild challenge, void battle and arena traffic,
 * mostly as request and response pairs. Each top-level message holds a msgID at tag 1, initialised
 * to its own MID value. The DefaultValue on msgID matches that initialiser, so protobuf-net leaves
 * it off the wire unless it is changed, and a deserialised object keeps the initialiser. The
 * nested records ChallengeSite, IntegralInfo and TheVoidBattleRanking have no msgID. Every class
 * implements IExtensible, so fields with unknown tags are kept in a lazily created extension
 * object and written back out when the object is serialised again.
 */
namespace ProtoMessage
{
/// <summary>
/// Reply carrying a list of ChallengeTeamInfo entries under tag 2, next to the self-identifying
/// msgID.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="GuildChallengeResultResponse")]
public class GuildChallengeResultResponse : ProtoBuf.IExtensible
{
    /// <summary>
    /// Stores fields whose tags this contract does not define. It stays null until protobuf-net
    /// calls GetExtensionObject with createIfMissing true, so a message with only known tags
    /// allocates nothing extra.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Because this initialiser equals the DefaultValue below, a new instance already carries the
    /// right MID without any assignment, and a received body without tag 1 still reads back as
    /// GuildChallengeResultRes.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.GuildChallengeResultRes;
    
    /// <summary>
    /// The field is readonly and the property below has no setter, so callers fill it with Add.
    /// protobuf-net appends decoded items to this same instance instead of replacing it.
    /// </summary>
    private readonly System.Collections.Generic.List<ProtoMessage.ChallengeTeamInfo> _challengeTeamInfo = new System.Collections.Generic.List<ProtoMessage.ChallengeTeamInfo>();
    
    public GuildChallengeResultResponse()
    {
    }
    
    /// <summary>
    /// IsRequired=false together with DefaultValue means protobuf-net skips tag 1 whenever msgID
    /// still equals GuildChallengeResultRes. TwosComplement is a plain varint, so a negative MID
    /// would take ten bytes on the wire.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.GuildChallengeResultRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Repeated tag 2. An empty list writes nothing, and a body without tag 2 leaves the list empty
    /// rather than null. Element order follows the order on the wire.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, Name="challengeTeamInfo", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ProtoMessage.ChallengeTeamInfo> challengeTeamInfo
    {
        get
        {
            return this._challengeTeamInfo;
        }
    }
    
    /// <summary>
    /// Explicit interface implementation that protobuf-net calls. The field is passed by ref so the
    /// Extensible helper can create and store the extension object on first demand.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Request with msgID as its only member. A default instance serialises to an empty body, because
/// msgID equals its DefaultValue, so the message type cannot be recovered from those bytes alone.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="GuildChallengeMemberListRequest")]
public class GuildChallengeMemberListRequest : ProtoBuf.IExtensible
{
    /// <summary>
    /// Unknown-tag storage, created lazily as in every contract here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Initialised to the same MID as the DefaultValue below, so the value is implicit on both the
    /// sending and the receiving side.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.GuildChallengeMemberListReq;
    
    public GuildChallengeMemberListRequest()
    {
    }
    
    /// <summary>
    /// Tag 1 is omitted while the value equals GuildChallengeMemberListReq and is written only when
    /// it has been changed.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.GuildChallengeMemberListReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Hands protobuf-net the extension slot; a null slot is created only when createIfMissing is
    /// true.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Reply holding two separate GuildMember lists, tag 2 and tag 3. The same member can appear in
/// both, since nothing here ties the lists together.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="GuildChallengeMemberListResponse")]
public class GuildChallengeMemberListResponse : ProtoBuf.IExtensible
{
    private ProtoBuf.IExtension extensionObject;
    
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.GuildChallengeMemberListRes;
    
    /// <summary>
    /// Tag 2 list; readonly so that deserialisation and callers always share one instance.
    /// </summary>
    private readonly System.Collections.Generic.List<ProtoMessage.GuildMember> _onlineList = new System.Collections.Generic.List<ProtoMessage.GuildMember>();
    
    /// <summary>
    /// Tag 3 list with the same element type. Keeping it under a different tag is the only thing
    /// that separates its entries from onlineList on the wire.
    /// </summary>
    private readonly System.Collections.Generic.List<ProtoMessage.GuildMember> _enterList = new System.Collections.Generic.List<ProtoMessage.GuildMember>();
    
    public GuildChallengeMemberListResponse()
    {
    }
    
    /// <summary>
    /// Optional tag 1; skipped while the value equals GuildChallengeMemberListRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.GuildChallengeMemberListRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// An empty onlineList is not written. After decoding, a missing tag 2 and an empty list look
    /// the same.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, Name="onlineList", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ProtoMessage.GuildMember> onlineList
    {
        get
        {
            return this._onlineList;
        }
    }
    
    /// <summary>
    /// Decoded independently of tag 2, so the two lists may arrive in either order and still fill
    /// their own fields.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, Name="enterList", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ProtoMessage.GuildMember> enterList
    {
        get
        {
            return this._enterList;
        }
    }
    
    /// <summary>
    /// Same lazy extension lookup as the other contracts.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Reply with two guild names and a side number, all three marked required, plus the optional
/// msgID.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="GuildChallengeEnterResponse")]
public class GuildChallengeEnterResponse : ProtoBuf.IExtensible
{
    /// <summary>
    /// Starts null, unlike TheVoidBattleRanking.name, which starts empty. Readers of a fresh
    /// instance should expect null here.
    /// </summary>
    private string _guildAName;
    
    private string _guildBName;

    /// <summary>
    /// Plain int with no initialiser, so it is 0 until it is set or decoded.
    /// </summary>
    private int _teamSide;
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Initialised to GuildChallengeEnterRes to match the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.GuildChallengeEnterRes;
    
    public GuildChallengeEnterResponse()
    {
    }
    
    /// <summary>
    /// Omitted on write while the value equals GuildChallengeEnterRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.GuildChallengeEnterRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Required string at tag 2. Unlike the optional fields, its presence does not depend on a
    /// DefaultValue comparison.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="guildAName", DataFormat=ProtoBuf.DataFormat.Default)]
    public string guildAName
    {
        get
        {
            return this._guildAName;
        }
        set
        {
            this._guildAName = value;
        }
    }
    
    /// <summary>
    /// Required string at tag 3. It pairs with guildAName and has the same attributes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="guildBName", DataFormat=ProtoBuf.DataFormat.Default)]
    public string guildBName
    {
        get
        {
            return this._guildBName;
        }
        set
        {
            this._guildBName = value;
        }
    }
    
    /// <summary>
    /// Required int at tag 4, so it is written even when it is 0, and the receiver gets an explicit
    /// 0 rather than an absent field.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="teamSide", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int teamSide
    {
        get
        {
            return this._teamSide;
        }
        set
        {
            this._teamSide = value;
        }
    }
    
    /// <summary>
    /// Routes unknown tags of this reply into extensionObject.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Nested record with five required fields and no msgID. It travels as an element of
/// GuildChallengeNewestResponse.challengeSiteList.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="ChallengeSite")]
public class ChallengeSite : ProtoBuf.IExtensible
{
    /// <summary>
    /// All four int fields start at 0. Because the properties are required, those zeros are still
    /// sent.
    /// </summary>
    private int _teamSide;
    
    private int _guildAIntegral;

    private int _guildBIntegral;

    private int _occupyIntegral;
    
    /// <summary>
    /// Starts null, with no initialiser and no DefaultValue.
    /// </summary>
    private string _name;

    private ProtoBuf.IExtension extensionObject;

    public ChallengeSite()
    {
    }

    /// <summary>
    /// Tag 1 here, while GuildChallengeEnterResponse puts teamSide at tag 4. Tag numbers are scoped
    /// to each message, so the two do not collide.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="teamSide", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int teamSide
    {
        get
        {
            return this._teamSide;
        }
        set
        {
            this._teamSide = value;
        }
    }
    
    /// <summary>
    /// Required varint at tag 2. A negative value would cost ten bytes because TwosComplement is
    /// not zigzag encoded.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="guildAIntegral", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int guildAIntegral
    {
        get
        {
            return this._guildAIntegral;
        }
        set
        {
            this._guildAIntegral = value;
        }
    }
    
    /// <summary>
    /// Tag 3, the counterpart of guildAIntegral, with the same encoding.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="guildBIntegral", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int guildBIntegral
    {
        get
        {
            return this._guildBIntegral;
        }
        set
        {
            this._guildBIntegral = value;
        }
    }
    
    /// <summary>
    /// Tag 4 required. It is encoded like the two integral fields before it.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="occupyIntegral", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int occupyIntegral
    {
        get
        {
            return this._occupyIntegral;
        }
        set
        {
            this._occupyIntegral = value;
        }
    }
    
    /// <summary>
    /// Required string at tag 5; it holds whatever the sender set, and a fresh instance returns
    /// null.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired=true, Name="name", DataFormat=ProtoBuf.DataFormat.Default)]
    public string name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }
    
    /// <summary>
    /// Each ChallengeSite element keeps its own unknown tags in its own extension object.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// 公会据点响应
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="GuildChallengeNewestResponse")]
public class GuildChallengeNewestResponse : ProtoBuf.IExtensible
{
    /// <summary>
    /// Required tag 2 value, 0 until set.
    /// </summary>
    private int _integral;
    
    /// <summary>
    /// Unknown-tag storage for the whole response. It is separate from the extension objects inside
    /// the listed ChallengeSite elements.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue, so the MID is implicit unless it is changed.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.GuildChallengeNewestRes;
    
    /// <summary>
    /// Readonly list of ChallengeSite records under tag 3; each element is written as a
    /// length-delimited sub-message.
    /// </summary>
    private readonly System.Collections.Generic.List<ChallengeSite> _challengeSiteList = new System.Collections.Generic.List<ChallengeSite>();
    
    public GuildChallengeNewestResponse()
    {
    }
    
    /// <summary>
    /// Optional tag 1, skipped while the value equals GuildChallengeNewestRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.GuildChallengeNewestRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }

    /// <summary>
    /// Required, so 0 is written explicitly.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="integral", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int integral
    {
        get
        {
            return this._integral;
        }
        set
        {
            this._integral = value;
        }
    }
    
    /// <summary>
    /// Repeated tag 3. Elements keep their wire order, and an empty list writes nothing.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, Name="challengeSiteList", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ChallengeSite> challengeSiteList
    {
        get
        {
            return this._challengeSiteList;
        }
    }
    
    /// <summary>
    /// Declared after the list, but its position on the wire comes from its tag, 4, not from where
    /// it is declared.
    /// </summary>
    private int _targetIntegral;

    /// <summary>
    /// Required tag 4, written even when 0. It is independent of the integral at tag 2.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="targetIntegral", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int targetIntegral
    {
        get
        {
            return this._targetIntegral;
        }
        set
        {
            this._targetIntegral = value;
        }
    }
    
    /// <summary>
    /// Lazy extension lookup for this reply.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Uses global:: on every type name. That makes lookup start from the global namespace, so a nested
/// ProtoBuf or ProtoMessage identifier cannot capture the names; otherwise the class behaves like
/// the other contracts.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContractAttribute(Name = "TheVoidBattleRequest")]
public class TheVoidBattleRequest : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Extension slot, created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Initialised to TheVoidBattleReq, the same value as the DefaultValue below.
    /// </summary>
    private global::ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleReq;

    public TheVoidBattleRequest()
    {
    }

    /// <summary>
    /// A default instance writes nothing for tag 1, so the body of an unchanged request is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(global::ProtoMessage.MID.TheVoidBattleReq)]
    public global::ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }

    /// <summary>
    /// Same extension delegation as the unqualified classes, with the interface named through
    /// global::.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// 虚空战场面板数据响应
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleResponse")]
public class TheVoidBattleResponse : ProtoBuf.IExtensible
{
    /// <summary>
    /// Required tag 2 value; it stays 0 until set.
    /// </summary>
    private int _intergal;

    /// <summary>
    /// Optional counter that starts at 0.
    /// </summary>
    private int _applyCount;

    /// <summary>
    /// Optional status code that starts at 0. Any meaning of its values is defined outside this
    /// contract.
    /// </summary>
    private int _selfStatus;

    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleRes;
    
    /// <summary>
    /// Readonly list of IntegralInfo records sent under tag 5.
    /// </summary>
    private readonly System.Collections.Generic.List<IntegralInfo> _info = new System.Collections.Generic.List<IntegralInfo>();
    
    public TheVoidBattleResponse()
    {
    }
    
    /// <summary>
    /// Omitted while the value equals TheVoidBattleRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }

    /// <summary>
    /// Required tag 2, so a 0 value still appears on the wire.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="intergal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int intergal
    {
        get
        {
            return this._intergal;
        }
        set
        {
            this._intergal = value;
        }
    }
    
    /// <summary>
    /// With IsRequired=false and DefaultValue 0, a count of 0 is not written. A receiver then reads
    /// 0 from the field's default, so a sent 0 and an absent tag are indistinguishable.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="applyCount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int applyCount
    {
        get
        {
            return this._applyCount;
        }
        set
        {
            this._applyCount = value;
        }
    }
    
    /// <summary>
    /// Follows the same rule as applyCount: 0 is skipped on write and restored by the field's
    /// default on read.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="selfStatus", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int selfStatus
    {
        get
        {
            return this._selfStatus;
        }
        set
        {
            this._selfStatus = value;
        }
    }
    
    /// <summary>
    /// Repeated tag 5 holding nested IntegralInfo messages; an empty list is written as nothing.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(5, Name="info", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IntegralInfo> info
    {
        get
        {
            return this._info;
        }
    }
    
    /// <summary>
    /// Unknown-tag storage for the panel reply as a whole.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// 虚空战场面板积分
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="IntegralInfo")]
public class IntegralInfo : ProtoBuf.IExtensible
{
    /// <summary>
    /// Optional, defaults to 0, and is not written when 0.
    /// </summary>
    private int _configId;
    
    /// <summary>
    /// Optional, defaults to 0, with the same omission rule.
    /// </summary>
    private int _status;

    /// <summary>
    /// Each IntegralInfo element has its own extension slot.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    public IntegralInfo()
    {
    }
    
    /// <summary>
    /// Tag 1 inside this nested record. It is unrelated to the msgID tag 1 of the enclosing
    /// TheVoidBattleResponse.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="configId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int configId
    {
        get
        {
            return this._configId;
        }
        set
        {
            this._configId = value;
        }
    }
    
    /// <summary>
    /// Tag 2. Encoded as a varint and dropped from the wire when 0.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="status", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int status
    {
        get
        {
            return this._status;
        }
        set
        {
            this._status = value;
        }
    }
    
    /// <summary>
    /// Lazy extension lookup for a single IntegralInfo element.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// 虚空战场申请请求
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleApplyRequest")]
public class TheVoidBattleApplyRequest : ProtoBuf.IExtensible
{
    /// <summary>
    /// Extension slot of a request whose only member is msgID.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Initialised to TheVoidBattleApplyReq to match the DefaultValue.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleApplyReq;
    
    public TheVoidBattleApplyRequest()
    {
    }
    
    /// <summary>
    /// Unchanged, this writes nothing, so a default request has an empty body.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleApplyReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleApplyResponse")]
public class TheVoidBattleApplyResponse : ProtoBuf.IExtensible
{
    
    /// <summary>
    /// Optional count with default 0; 0 is not written.
    /// </summary>
    private int _applyCount;
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleApplyRes;
    
    public TheVoidBattleApplyResponse()
    {
    }
    
    /// <summary>
    /// Omitted while it equals TheVoidBattleApplyRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleApplyRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Uses tag 2 here, while TheVoidBattleResponse carries applyCount at tag 3. Each value is read
    /// by its own message's tag.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="applyCount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int applyCount
    {
        get
        {
            return this._applyCount;
        }
        set
        {
            this._applyCount = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidIntegralAwardGetRequest")]
public class TheVoidIntegralAwardGetRequest : ProtoBuf.IExtensible
{
    /// <summary>
    /// Backs a required tag, unlike IntegralInfo.configId, which is optional.
    /// </summary>
    private int _configId;
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Initialised to TheVoidIntegralAwardGetReq, matching the DefaultValue.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidIntegralAwardGetReq;
    
    public TheVoidIntegralAwardGetRequest()
    {
    }
    
    /// <summary>
    /// Skipped on write while it equals the initial MID.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidIntegralAwardGetReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Required, so a configId of 0 is still sent explicitly.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="configId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int configId
    {
        get
        {
            return this._configId;
        }
        set
        {
            this._configId = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidIntegralAwardGetResponse")]
public class TheVoidIntegralAwardGetResponse : ProtoBuf.IExtensible
{
    
    /// <summary>
    /// Required tag 2 value, mirroring the request's configId.
    /// </summary>
    private int _configId;
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidIntegralAwardGetRes;
    
    public TheVoidIntegralAwardGetResponse()
    {
    }
    
    /// <summary>
    /// Omitted while it equals TheVoidIntegralAwardGetRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidIntegralAwardGetRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Required, written even when 0.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="configId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    public int configId
    {
        get
        {
            return this._configId;
        }
        set
        {
            this._configId = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Request with msgID as its only member.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleInfoRequest")]
public class TheVoidBattleInfoRequest : ProtoBuf.IExtensible
{

    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue below.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleInfoReq;
    
    public TheVoidBattleInfoRequest()
    {
    }
    
    /// <summary>
    /// Not written for a default instance.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleInfoReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleInfoResponse")]
public class TheVoidBattleInfoResponse : ProtoBuf.IExtensible
{
    /// <summary>
    /// All five int fields start at 0 and map to optional tags 2 to 6 with DefaultValue 0, so zeros
    /// are never written.
    /// </summary>
    private int _teamANum;

    private int _teamBNum;
    
    private int _teamAIntergal;
    
    private int _teamBIntergal;

    private int _rewardIntergal;
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleInfoRes;
    
    public TheVoidBattleInfoResponse()
    {
    }
    
    /// <summary>
    /// Omitted while it equals TheVoidBattleInfoRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleInfoRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }

    /// <summary>
    /// Tag 2. A count of 0 is left off the wire and comes back as 0 from the field default.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="teamANum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int teamANum
    {
        get
        {
            return this._teamANum;
        }
        set
        {
            this._teamANum = value;
        }
    }

    /// <summary>
    /// Tag 3, with the same rule as teamANum.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="teamBNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int teamBNum
    {
        get
        {
            return this._teamBNum;
        }
        set
        {
            this._teamBNum = value;
        }
    }

    /// <summary>
    /// Tag 4. Encoded as a varint; a negative value would take ten bytes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="teamAIntergal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int teamAIntergal
    {
        get
        {
            return this._teamAIntergal;
        }
        set
        {
            this._teamAIntergal = value;
        }
    }
    
    /// <summary>
    /// Tag 5, the counterpart of teamAIntergal.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name="teamBIntergal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int teamBIntergal
    {
        get
        {
            return this._teamBIntergal;
        }
        set
        {
            this._teamBIntergal = value;
        }
    }

    /// <summary>
    /// Tag 6. Like the others, 0 and absence decode identically.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name="rewardIntergal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int rewardIntergal
    {
        get
        {
            return this._rewardIntergal;
        }
        set
        {
            this._rewardIntergal = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Request with msgID as its only member.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleRankingRequest")]
public class TheVoidBattleRankingRequest : ProtoBuf.IExtensible
{
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue below.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleRankingReq;
    
    public TheVoidBattleRankingRequest()
    {
    }
    
    /// <summary>
    /// Not written for a default instance.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleRankingReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Reply that declares only msgID. Any further tags a sender includes are kept in extensionObject
/// instead of being dropped.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleRankingResponse")]
public class TheVoidBattleRankingResponse : ProtoBuf.IExtensible
{
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBattleRankingRes;
    
    public TheVoidBattleRankingResponse()
    {
    }
    
    /// <summary>
    /// Omitted while it equals TheVoidBattleRankingRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBattleRankingRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Returns the store that holds any tags this reply does not declare.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Nested ranking record with optional fields only, and no msgID of its own.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBattleRanking")]
public class TheVoidBattleRanking : ProtoBuf.IExtensible
{
    /// <summary>
    /// Starts as an empty string, matching DefaultValue "". An empty name is therefore not written,
    /// and a missing tag 1 reads back as empty rather than null.
    /// </summary>
    private string _name = string.Empty;
    
    private int _job;
    
    private int _intergal;
    
    private int _fight;

    /// <summary>
    /// A 64-bit id, encoded as a varint at tag 6.
    /// </summary>
    private long _playerId;

    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// After construction all members are at their defaults, so serialising a fresh instance writes
    /// no known tags.
    /// </summary>
    public TheVoidBattleRanking()
    {
    }

    /// <summary>
    /// Optional tag 1, skipped while equal to the empty string.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="name", DataFormat=ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }
    
    /// <summary>
    /// Optional tag 2, skipped when 0.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="job", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int job
    {
        get
        {
            return this._job;
        }
        set
        {
            this._job = value;
        }
    }
    
    /// <summary>
    /// Optional tag 3, skipped when 0.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="intergal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int intergal
    {
        get
        {
            return this._intergal;
        }
        set
        {
            this._intergal = value;
        }
    }
    
    /// <summary>
    /// Optional tag 4, skipped when 0.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="fight", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int fight
    {
        get
        {
            return this._fight;
        }
        set
        {
            this._fight = value;
        }
    }
    
    /// <summary>
    /// Uses tag 6. Tag 5 has no member in this class, so data under tag 5 from a sender lands in
    /// the extension object. The 0L default keeps the attribute's type equal to the long property.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name="playerId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0L)]
    public long playerId
    {
        get
        {
            return this._playerId;
        }
        set
        {
            this._playerId = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation for a ranking record.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidBuffExchangeRequest")]
public class TheVoidBuffExchangeRequest : ProtoBuf.IExtensible
{
    /// <summary>
    /// Optional value at tag 2, 0 until set and not written while 0.
    /// </summary>
    private int _modelId;
    
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Matches the DefaultValue on msgID.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidBuffExchangeReq;

    public TheVoidBuffExchangeRequest()
    {
    }

    /// <summary>
    /// Omitted while it equals TheVoidBuffExchangeReq.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidBuffExchangeReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// With DefaultValue 0, a modelId of 0 produces a body identical to an unset one.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="modelId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    public int modelId
    {
        get
        {
            return this._modelId;
        }
        set
        {
            this._modelId = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Reply carrying a required victory flag and a list of ItemAttribute entries.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="TheVoidFinshResponse")]
public class TheVoidFinshResponse : ProtoBuf.IExtensible
{
    
    private ProtoBuf.IExtension extensionObject;
    
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.TheVoidFinshRes;
    
    /// <summary>
    /// Readonly list filled by Add or by deserialisation into the same instance.
    /// </summary>
    private readonly System.Collections.Generic.List<ProtoMessage.ItemAttribute> _itemAttribute = new System.Collections.Generic.List<ProtoMessage.ItemAttribute>();
    
    /// <summary>
    /// Starts false until set or decoded.
    /// </summary>
    private bool _victory;
    
    public TheVoidFinshResponse()
    {
    }
    
    /// <summary>
    /// Omitted while it equals TheVoidFinshRes.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.TheVoidFinshRes)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Required bool at tag 2. DataFormat.Default encodes it as a 0 or 1 varint and, because it is
    /// required, false is sent explicitly.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="victory", DataFormat=ProtoBuf.DataFormat.Default)]
    public bool victory
    {
        get
        {
            return this._victory;
        }
        set
        {
            this._victory = value;
        }
    }
    
    /// <summary>
    /// Repeated tag 3. An empty list writes nothing and decodes as empty.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(3, Name="itemAttribute", DataFormat=ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ProtoMessage.ItemAttribute> itemAttribute
    {
        get
        {
            return this._itemAttribute;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}


/// <summary>
/// Request with msgID as its only member.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContractAttribute(Name="ArenaInfoRequest")]
public class ArenaInfoRequest : ProtoBuf.IExtensible
{
    
    private ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Initialised to ArenaInfoReq, the same value as the DefaultValue below.
    /// </summary>
    private ProtoMessage.MID _msgID = global::ProtoMessage.MID.ArenaInfoReq;
    
    public ArenaInfoRequest()
    {
    }
    
    /// <summary>
    /// A default instance writes nothing for tag 1, so its serialised body is empty.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="msgID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(ProtoMessage.MID.ArenaInfoReq)]
    public ProtoMessage.MID msgID
    {
        get
        {
            return this._msgID;
        }
        set
        {
            this._msgID = value;
        }
    }
    
    /// <summary>
    /// Standard extension delegation.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
}
