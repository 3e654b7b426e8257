/*
 * Declares the protobuf-net wire contracts for the duel exchange (invite, consent and end), for
 * leaving a fight state, and for listing and claiming practice rewards. Each class only holds
 * data. A caller fills the properties, and protobuf-net uses the ProtoMember tag numbers to write
 * or read each field, so the tags, not the property names or their order in the source, fix the
 * format both peers must share. Every class except PracticeReward carries msgID at tag 1, preset
 * to its own MID value. The classes share no state and need no call order.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace ProtoMessage
{
  /// <summary>
  /// Request whose only payload is byInvitePersonID at tag 2. msgID keeps tag 1 even though it is
  /// declared after that field, because only the tag number matters on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqDuelMessage")]
  public class ReqDuelMessage : IExtensible
  {
    /// <summary>
    /// Starts at 0, and the matching DefaultValue makes protobuf-net skip the field while it is 0.
    /// A reader that finds no tag 2 keeps this initializer, so an id of 0 and an absent id look the
    /// same.
    /// </summary>
    private long _byInvitePersonID = default(long);
    /// <summary>
    /// TwosComplement writes a plain varint rather than ZigZag, so a negative id costs ten bytes,
    /// and the peer must decode tag 2 the same way or it will misread the value.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name="byInvitePersonID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long byInvitePersonID
    {
      get { return _byInvitePersonID; }
      set { _byInvitePersonID = value; }
    }
    /// <summary>
    /// Preset to this class's own MID, so a new instance already identifies itself. Because it
    /// equals the DefaultValue, the field stays off the wire unless changed, and the reader's own
    /// initializer restores it.
    /// </summary>
    private MID _msgID = MID.ReqDuel;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqDuel)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not declare, so unknown data read from a newer peer
    /// is kept and written back when the object is serialized again.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls. It creates the extension store only
    /// when createIfMissing is true, so messages without unknown fields allocate nothing for it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Counterpart of ReqDuelMessage. Its payload is named invitePersonID but also sits at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name="ResDuelMessage")]
  public class ResDuelMessage : IExtensible
  {
    private long _invitePersonID = default(long);
    [ProtoMember(2, IsRequired = false, Name="invitePersonID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long invitePersonID
    {
      get { return _invitePersonID; }
      set { _invitePersonID = value; }
    }
    private MID _msgID = MID.ResDuel;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ResDuel)]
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
  /// consentType at tag 2 is a raw int with no enum behind it, so any value round-trips unchanged,
  /// and invitePersonID follows at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqConsentDuelMessage")]
  public class ReqConsentDuelMessage : IExtensible
  {
    private int _consentType = default(int);
    [ProtoMember(2, IsRequired = false, Name="consentType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int consentType
    {
      get { return _consentType; }
      set { _consentType = value; }
    }
    private long _invitePersonID = default(long);
    [ProtoMember(3, IsRequired = false, Name="invitePersonID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long invitePersonID
    {
      get { return _invitePersonID; }
      set { _invitePersonID = value; }
    }
    private MID _msgID = MID.ReqConsentDuel;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqConsentDuel)]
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
  /// Carries five longs at tags 2 to 6 beside msgID. Each is omitted while 0, so a reader cannot
  /// tell a time or id of 0 from one that was never sent.
  /// </summary>
  [Serializable, ProtoContract(Name="ResConsentDuelMessage")]
  public class ResConsentDuelMessage : IExtensible
  {
    /// <summary>
    /// This class does not relate duelTime to duelStartTime and does not check their units.
    /// </summary>
    private long _duelTime = default(long);
    [ProtoMember(2, IsRequired = false, Name="duelTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long duelTime
    {
      get { return _duelTime; }
      set { _duelTime = value; }
    }
    private long _duelID = default(long);
    [ProtoMember(3, IsRequired = false, Name="duelID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long duelID
    {
      get { return _duelID; }
      set { _duelID = value; }
    }
    private long _invitePersonID = default(long);
    [ProtoMember(4, IsRequired = false, Name="invitePersonID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long invitePersonID
    {
      get { return _invitePersonID; }
      set { _invitePersonID = value; }
    }
    private long _byInvitePersonID = default(long);
    [ProtoMember(5, IsRequired = false, Name="byInvitePersonID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long byInvitePersonID
    {
      get { return _byInvitePersonID; }
      set { _byInvitePersonID = value; }
    }
    private long _duelStartTime = default(long);
    [ProtoMember(6, IsRequired = false, Name="duelStartTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long duelStartTime
    {
      get { return _duelStartTime; }
      set { _duelStartTime = value; }
    }
    private MID _msgID = MID.ResConsentDuel;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ResConsentDuel)]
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
  /// Names the duel only by duelID at tag 2. Tag numbers are scoped to each message, so reusing 2
  /// here and for duelTime elsewhere causes no clash.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqDuelOverMessage")]
  public class ReqDuelOverMessage : IExtensible
  {
    private long _duelID = default(long);
    [ProtoMember(2, IsRequired = false, Name="duelID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long duelID
    {
      get { return _duelID; }
      set { _duelID = value; }
    }
    private MID _msgID = MID.ReqDuelOver;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqDuelOver)]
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
  /// closeType is a raw int, and winSide and loseSide are longs at tags 3 and 4. Nothing here
  /// requires the two sides to differ or be non-zero.
  /// </summary>
  [Serializable, ProtoContract(Name="ResDuelOverMessage")]
  public class ResDuelOverMessage : IExtensible
  {
    private int _closeType = default(int);
    [ProtoMember(2, IsRequired = false, Name="closeType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int closeType
    {
      get { return _closeType; }
      set { _closeType = value; }
    }
    private long _winSide = default(long);
    [ProtoMember(3, IsRequired = false, Name="winSide", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long winSide
    {
      get { return _winSide; }
      set { _winSide = value; }
    }
    private long _loseSide = default(long);
    [ProtoMember(4, IsRequired = false, Name="loseSide", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long loseSide
    {
      get { return _loseSide; }
      set { _loseSide = value; }
    }
    private MID _msgID = MID.ResDuelOver;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ResDuelOver)]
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
  /// state at tag 2 defaults to Person_State.SHIELD. Sending SHIELD therefore writes nothing for
  /// tag 2, and a receiver falls back to SHIELD whenever the tag is absent.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqCancelFightStateMessage")]
  public class ReqCancelFightStateMessage : IExtensible
  {
    private MID _msgID = MID.ReqCancelFightState;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqCancelFightState)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private Person_State _state = Person_State.SHIELD;
    [ProtoMember(2, IsRequired = false, Name="state", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(Person_State.SHIELD)]
    public Person_State state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no payload, so a new instance whose msgID is still at its default serializes to zero
  /// bytes.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqPracticeRewardMessage")]
  public class ReqPracticeRewardMessage : IExtensible
  {
    private MID _msgID = MID.ReqPracticeReward;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqPracticeReward)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="ResPracticeRewardMessage")]
  public class ResPracticeRewardMessage : IExtensible
  {
    /// <summary>
    /// Readonly and getter-only, so protobuf-net fills this existing list in place, adding one
    /// length-delimited PracticeReward per tag-2 entry. Callers add items rather than assign a new
    /// list, and an empty list writes nothing.
    /// </summary>
    private readonly List<ProtoMessage.PracticeReward> _pr = new List<ProtoMessage.PracticeReward>();
    [ProtoMember(2, Name="pr", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.PracticeReward> pr
    {
      get { return _pr; }
    }
  
    /// <summary>
    /// A separate count at tag 3. It is not derived from pr, and nothing checks that it is
    /// non-negative.
    /// </summary>
    private int _killMonsterNum = default(int);
    [ProtoMember(3, IsRequired = false, Name="killMonsterNum", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int killMonsterNum
    {
      get { return _killMonsterNum; }
      set { _killMonsterNum = value; }
    }
    private MID _msgID = MID.ResPracticeReward;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ResPracticeReward)]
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
  /// Nested item rather than a message. It has no msgID, so its tags start at 1 with modelId, and
  /// here it appears inside ResPracticeRewardMessage.pr.
  /// </summary>
  [Serializable, ProtoContract(Name="PracticeReward")]
  public class PracticeReward : IExtensible
  {
    private int _modelId = default(int);
    [ProtoMember(1, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    /// <summary>
    /// An int rather than a bool or enum, so any value passes through, and 0 is omitted when
    /// written.
    /// </summary>
    private int _getState = default(int);
    [ProtoMember(2, IsRequired = false, Name="getState", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int getState
    {
      get { return _getState; }
      set { _getState = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Names one reward by modelId at tag 2. ResGetRewardMessage also puts a modelId at tag 2, next
  /// to its item list at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqGetRewardMessage")]
  public class ReqGetRewardMessage : IExtensible
  {
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private MID _msgID = MID.ReqGetReward;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ReqGetReward)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="ResGetRewardMessage")]
  public class ResGetRewardMessage : IExtensible
  {
    /// <summary>
    /// Filled in place during deserialization with ItemAttribute entries, one per tag-3 field. It
    /// is declared first, although modelId has the lower tag.
    /// </summary>
    private readonly List<ProtoMessage.ItemAttribute> _item = new List<ProtoMessage.ItemAttribute>();
    [ProtoMember(3, Name="item", DataFormat = DataFormat.Default)]
    public List<ProtoMessage.ItemAttribute> item
    {
      get { return _item; }
    }
  
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name="modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private MID _msgID = MID.ResGetReward;
    [ProtoMember(1, IsRequired = false, Name="msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(MID.ResGetReward)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
