/*
 * Response tagged ResIsRevenge pairing a targetPlayerId with a bool status; it shares the id field
 * with ReqIsRevengeMessage.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResIsRevengeMessage")]
    public class ResIsRevengeMessage : IExtensible
    {
        private MID _msgID = MID.ResIsRevenge;
        private long _targetPlayerId;
        /// <summary>
        /// Unlike ResFriendsAddLateMessage, status here is a bool, so it holds only true or false.
        /// </summary>
        private bool _status;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResIsRevenge)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, IsRequired=false, Name="targetPlayerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long targetPlayerId
        {
            get { return _targetPlayerId; }
            set { _targetPlayerId = value; }
        }

        /// <summary>
        /// false is the default and is not sent, so a receiver sees an absent field 3 and reads
        /// false; true goes out as 0x18 0x01.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
