namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    /// <summary>
    /// Contract name keeps the "Feriends" spelling; the name must match the peer's schema, so
    /// renaming it changes the contract.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAgreeFeriendsNoticeMessage")]
    public class ResAgreeFeriendsNoticeMessage : IExtensible
    {
        private MID _jalvonorID = MID.ResAgreeFeriendsNotice;
        private Friends _targetPlayer;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="jalvonorID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResAgreeFeriendsNotice)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }

        /// <summary>
        /// Null when the sender omits the player.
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
