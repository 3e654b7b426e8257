/*
 * Notice tagged ResAgreeFeriendsNotice carrying one Friends record as a nested submessage.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResAgreeFeriendsNoticeMessage")]
    public class ResAgreeFeriendsNoticeMessage : IExtensible
    {
        private MID _msgID = MID.ResAgreeFeriendsNotice;
        /// <summary>
        /// Starts null; nothing in this class creates a Friends instance.
        /// </summary>
        private Friends _targetPlayer;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResAgreeFeriendsNotice)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// DefaultValue(null) keeps a null targetPlayer off the wire, and a decoded message without
        /// field 2 leaves it null; a set value goes out as a length-prefixed field-2 submessage.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="targetPlayer", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Friends targetPlayer
        {
            get { return _targetPlayer; }
            set { _targetPlayer = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
