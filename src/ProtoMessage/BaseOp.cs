/*
 * Defines the protobuf-net data contracts for the account, game and mail request/response pairs,
 * along with the Mail element type used inside the mail list response. Each class is a plain
 * property bag. Its attributes tell the serializer each member's tag number, wire format and
 * default value, and the classes contain no logic of their own. Every class except Mail puts msgID
 * at tag 1, initialised to its own MID member and given that same member as DefaultValue. Because
 * of this, protobuf-net leaves msgID out of the bytes and the receiving class's initializer
 * restores it. All the classes implement IExtensible and keep unrecognised fields in a store that
 * is created only when needed, so those fields survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    #region 账号相关 begin
    /// <summary>
    /// 注册
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqRegisterUserMessage")]
    public partial class ReqRegisterUserMessage : IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue on the next line must name the same MID.
        /// protobuf-net does not write a member whose value equals its DefaultValue, so an
        /// unchanged msgID never appears in the serialized bytes. The receiver gets ReqRegisterUser
        /// back only because its own initializer supplies it. If the two values disagreed, a sender
        /// that set msgID to the DefaultValue member would have it omitted, and the receiver would
        /// decode the initializer's member instead.
        /// </summary>
        private MID _msgID = MID.ReqRegisterUser;
        /// <summary>
        /// With TwosComplement, the enum is written as the plain varint of its underlying integer.
        /// IsRequired = false is what allows the DefaultValue skipping described above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqRegisterUser)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Strings start as string.Empty and their DefaultValue is "", so an unset string costs no
        /// bytes on the wire. On decode, a missing string still reads back as empty rather than
        /// null.
        /// </summary>
        private string _imei = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "imei", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string imei
        {
            get { return _imei; }
            set { _imei = value; }
        }
        /// <summary>
        /// Tags in this class jump from 2 to 4 and later skip 5 and 13. protobuf-net matches fields
        /// only by these numbers, so existing numbers must stay fixed and a new field needs a
        /// number not already used in this class.
        /// </summary>
        private string _username = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "username", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _os = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "os", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string os
        {
            get { return _os; }
            set { _os = value; }
        }
        private string _screen = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "screen", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        private string _version = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "version", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _channel = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "channel", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private string _info = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// ip is an ordinary string field like the others. Whatever the sender assigns is what the
        /// receiver reads, because nothing here fills it automatically.
        /// </summary>
        private string _ip = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "ip", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// A uint with TwosComplement is written as an unsigned varint, so values up to 127 take
        /// one byte and 300 takes two. The DefaultValue new uint() equals 0, so a gateID of 0 is
        /// not transmitted at all.
        /// </summary>
        private uint _gateID = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "gateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(new uint())]
        public uint gateID
        {
            get { return _gateID; }
            set { _gateID = value; }
        }

        /// <summary>
        /// Tag 14 follows gateID's tag 12 with 13 unused. The order of members in the class has no
        /// effect on the wire; only the tag numbers matter.
        /// </summary>
        private string _osVersion = string.Empty;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "osVersion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string osVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }
        private string _deviceInfo = string.Empty;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        /// <summary>
        /// For an int with TwosComplement, a negative value is sign-extended to 64 bits and takes
        /// ten bytes. Zero equals the default and is omitted, so a receiver cannot tell an explicit
        /// 0 from an absent field.
        /// </summary>
        private int _sonChannelId = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = "sonChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sonChannelId
        {
            get { return _sonChannelId; }
            set { _sonChannelId = value; }
        }
        /// <summary>
        /// password and verificationCode are stored and serialized exactly as assigned, as
        /// length-delimited UTF-8 strings at tags 17 and 18. Any transformation has to happen
        /// before the setter is called.
        /// </summary>
        private string _password = string.Empty;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = "password", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        private string _verificationCode = string.Empty;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = "verificationCode", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string verificationCode
        {
            get { return _verificationCode; }
            set { _verificationCode = value; }
        }
        /// <summary>
        /// type is a bare int with default 0. Only non-zero values reach the wire, so any meaning
        /// given to 0 must also cover the case where the field is not sent.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// phone sits at tag 20 here but at tag 2 in ReqSendVerificationCodeMessage and
        /// ReqRetrievePasswordMessage. Tag numbers are scoped to each class, so the same name can
        /// carry different numbers in different messages.
        /// </summary>
        private string _phone = string.Empty;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = "phone", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// This holds the unknown-field store. It stays null until protobuf-net calls
        /// GetExtensionObject with createIfMissing true, which happens when a decoded tag matches
        /// no declared member. A message with no unknown fields never allocates it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so the method is reachable only through
        /// IExtensible. Passing the field by ref lets the protobuf-net helper create the store and
        /// assign it back into this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResRegisterUserMessage")]
    public partial class ResRegisterUserMessage : IExtensible
    {
        /// <summary>
        /// This is the reply paired with ReqRegisterUserMessage. Its msgID uses the same pairing of
        /// initializer and DefaultValue, with ResRegisterUser in both places.
        /// </summary>
        private MID _msgID = MID.ResRegisterUser;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResRegisterUser)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// A bool status is written only when it is true. A receiver that gets no field 2 sees
        /// false, so a false result and a status that was never sent decode to the same value.
        /// </summary>
        private bool _status = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 请求发送验证码
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqSendVerificationCodeMessage")]
    public partial class ReqSendVerificationCodeMessage : IExtensible
    {
        /// <summary>
        /// The verification code request has only three fields. phone is at tag 2 and type at tag
        /// 3, unlike their numbers in ReqRegisterUserMessage.
        /// </summary>
        private MID _msgID = MID.ReqSendVerificationCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqSendVerificationCode)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        private string _phone = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "phone", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// type is 0 by default and omitted when 0. A request built without setting it therefore
        /// carries only the phone string, or nothing at all if phone is also empty.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResSendVerificationCodeMessage")]
    public partial class ResSendVerificationCodeMessage : IExtensible
    {
        /// <summary>
        /// This response pairs a bool status with its own type field at tag 3. Nothing in the class
        /// copies type from the request, so the code that builds the response decides what goes
        /// there.
        /// </summary>
        private MID _msgID = MID.ResSendVerificationCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResSendVerificationCode)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        
        private bool _status = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// As with the other int fields, 0 here is both the default and the value that disappears
        /// from the wire.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqRandomUserNameMessage")]
    public partial class ReqRandomUserNameMessage : IExtensible
    {
        /// <summary>
        /// This class carries only msgID. Since msgID equals its DefaultValue, a freshly built
        /// instance serializes to zero bytes, and the receiver must learn which class to decode
        /// into from something outside the payload.
        /// </summary>
        private MID _msgID = MID.ReqRandomUserName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqRandomUserName)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResRandomUserNameMessage")]
    public partial class ResRandomUserNameMessage : IExtensible
    {
        /// <summary>
        /// This is the reply to ReqRandomUserNameMessage and carries one string.
        /// </summary>
        private MID _msgID = MID.ResRandomUserName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResRandomUserName)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// An empty username is not transmitted and decodes back as "". A reply with no name and a
        /// reply that omits the field therefore look the same.
        /// </summary>
        private string _username = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "username", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 请求找回密码
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqRetrievePasswordMessage")]
    public partial class ReqRetrievePasswordMessage : IExtensible
    {
        /// <summary>
        /// The password retrieval request bundles phone, verificationCode and password at tags 2 to
        /// 4. All three are strings with the empty-string default, so any that are left unset are
        /// simply absent from the bytes.
        /// </summary>
        private MID _msgID = MID.ReqRetrievePassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqRetrievePassword)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        private string _phone = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "phone", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        private string _verificationCode = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "verificationCode", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string verificationCode
        {
            get { return _verificationCode; }
            set { _verificationCode = value; }
        }
        private string _password = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "password", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResRetrievePasswordMessage")]
    public partial class ResRetrievePasswordMessage : IExtensible
    {
        /// <summary>
        /// This is the reply paired with ReqRetrievePasswordMessage. Its status is a bool with the
        /// same false-or-absent ambiguity described for ResRegisterUserMessage.
        /// </summary>
        private MID _msgID = MID.ResRetrievePassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResRetrievePassword)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Only true is written. An older peer that never sets this field will always be read as
        /// false.
        /// </summary>
        private bool _status = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion
    #region 游戏相关 begin
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "OutPlayerGateLinkMessage")]
    public partial class OutPlayerGateLinkMessage : IExtensible
    {
        /// <summary>
        /// Like ReqRandomUserNameMessage, this class declares only msgID, so a default instance
        /// encodes to an empty payload.
        /// </summary>
        private MID _msgID = MID.OutPlayerGateLink;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.OutPlayerGateLink)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReadAgreementMessage")]
    public partial class ReadAgreementMessage : IExtensible
    {
        /// <summary>
        /// This class pairs the ReadAgreement identifier with a single userID.
        /// </summary>
        private MID _msgID = MID.ReadAgreement;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReadAgreement)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A long with TwosComplement is a signed varint. Positive IDs grow by one byte per seven
        /// bits, so 100 takes one byte and 300 takes two, while a negative ID always costs ten
        /// bytes.
        /// </summary>
        private long _userID = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region 邮件相关 begin
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Mail")]
    public partial class Mail : IExtensible
    {
        /// <summary>
        /// Mail has no msgID and is not tied to a MID. In this file it is the element type of
        /// ResMailListMessage.mailList, where each Mail is written as a length-delimited submessage
        /// under tag 2 of the list message.
        /// </summary>
        private long _mailID = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long mailID
        {
            get { return _mailID; }
            set { _mailID = value; }
        }
        /// <summary>
        /// sendTime is a plain long with default 0. Its unit is whatever the code filling it uses,
        /// and 0 is omitted from the encoding.
        /// </summary>
        private long _sendTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }
        private string _title = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "title", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _sendName = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "sendName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string sendName
        {
            get { return _sendName; }
            set { _sendName = value; }
        }
        private string _content = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "content", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// state and attachmentState are independent ints at tags 6 and 7. Each is 0 by default and
        /// not written when 0.
        /// </summary>
        private int _state = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _attachmentState = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "attachmentState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int attachmentState
        {
            get { return _attachmentState; }
            set { _attachmentState = value; }
        }
        /// <summary>
        /// This is a read-only list with no setter. protobuf-net fills it by adding decoded items
        /// to the existing instance, so the field must stay initialised. Repeated tag 8 writes one
        /// entry per ItemAttribute, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::ProtoMessage.ItemAttribute> _goodsitem = new global::System.Collections.Generic.List<global::ProtoMessage.ItemAttribute>();
        /// <summary>
        /// There is no IsRequired or DefaultValue because a repeated member has no single default
        /// value. A missing tag just leaves the list empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = "goodsitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemAttribute> goodsitem
        {
            get { return _goodsitem; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqMailListMessage")]
    public partial class ReqMailListMessage : IExtensible
    {
        /// <summary>
        /// This class carries only msgID, so it encodes to an empty payload and selects no
        /// particular mail.
        /// </summary>
        private MID _msgID = MID.ReqMailList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqMailList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResMailListMessage")]
    public partial class ResMailListMessage : IExtensible
    {
        /// <summary>
        /// The list reply carries the mails plus a separate count.
        /// </summary>
        private MID _msgID = MID.ResMailList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResMailList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// This uses the same getter-only list pattern as Mail.goodsitem. Decoding appends to the
        /// existing list, so reusing an instance for a second decode would keep the earlier mails
        /// and add the new ones after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::ProtoMessage.Mail> _mailList = new global::System.Collections.Generic.List<Mail>();
        [global::ProtoBuf.ProtoMember(2, Name = "mailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Mail> mailList
        {
            get { return _mailList; }
        }
        /// <summary>
        /// number is its own field and is not computed from mailList.Count. A sender sets it
        /// independently, and it can differ from the number of mails actually included.
        /// </summary>
        private int _number = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqModifyMailMessage")]
    public partial class ReqModifyMailMessage : IExtensible
    {
        /// <summary>
        /// The modify request identifies its target by targetID and its action by type. type sits
        /// at tag 2 and targetID at tag 3.
        /// </summary>
        private MID _msgID = MID.ReqModifyMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqModifyMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// type defaults to 0 and is omitted when 0. A request with type 0 therefore carries only
        /// targetID.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// If targetID is 0 it is not written, so a receiver sees no target field at all and reads
        /// 0.
        /// </summary>
        private long _targetID = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResModifyMailMessage")]
    public partial class ResModifyMailMessage : IExtensible
    {
        /// <summary>
        /// The response puts targetID at tag 3 and type at tag 4, while ReqModifyMailMessage has
        /// type at 2 and targetID at 3. Values must be copied between the two by property name, not
        /// by tag number.
        /// </summary>
        private MID _msgID = MID.ResModifyMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResModifyMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// status here is an int rather than the bool used by the account responses, so more than
        /// two outcomes fit. 0 is the default and is not transmitted.
        /// </summary>
        private int _status = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private long _targetID = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqCollectionMailMessage")]
    public partial class ReqCollectionMailMessage : IExtensible
    {
        /// <summary>
        /// This class carries only msgID and encodes to an empty payload. It names no mail within
        /// its own fields.
        /// </summary>
        private MID _msgID = MID.ReqCollectionMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqCollectionMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResCollectionMailMessage")]
    public partial class ResCollectionMailMessage : IExtensible
    {
        /// <summary>
        /// The reply has one int status. As elsewhere, a status of 0 and an absent field cannot be
        /// told apart.
        /// </summary>
        private MID _msgID = MID.ResCollectionMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResCollectionMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _status = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqDeleteMailMessage")]
    public partial class ReqDeleteMailMessage : IExtensible
    {
        /// <summary>
        /// The delete request holds only msgID, so a default instance encodes to zero bytes and
        /// identifies no mail by itself.
        /// </summary>
        private MID _msgID = MID.ReqDeleteMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ReqDeleteMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResDeleteMailMessage")]
    public partial class ResDeleteMailMessage : IExtensible
    {
        /// <summary>
        /// This is the reply paired with ReqDeleteMailMessage. Its int status follows the same
        /// default-0 rule as ResCollectionMailMessage.
        /// </summary>
        private MID _msgID = MID.ResDeleteMail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(MID.ResDeleteMail)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _status = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// The same lazily created unknown-field store appears in every class in this file, so
        /// fields added by a newer peer pass through unchanged when this message is decoded and
        /// encoded again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
