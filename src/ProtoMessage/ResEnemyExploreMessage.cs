/*
 * Response tagged ResEnemyExplore that reports, for a targetPlayerId, a long mapId, a Vector3
 * position, a long enemyExploreTime and an isInstance flag, all as optional fields.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResEnemyExploreMessage")]
    public class ResEnemyExploreMessage : IExtensible
    {
        private MID _msgID = MID.ResEnemyExplore;
        private long _targetPlayerId;
        private long _mapId;
        /// <summary>
        /// Reference field that starts null; a null position is omitted, and a decoded message
        /// without field 4 leaves it null.
        /// </summary>
        private Vector3 _position;
        private long _enemyExploreTime;
        private bool _isInstance;
        private IExtension extensionObject;
        
        /// <summary>
        /// With every field at its default and position null, the object encodes to zero bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResEnemyExplore)]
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

        [ProtoMember(3, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        [ProtoMember(4, IsRequired=false, Name="position", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Sent as a raw varint long; the unit is not fixed by this class, and 0 is omitted like
        /// the other optional fields.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="enemyExploreTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long enemyExploreTime
        {
            get { return _enemyExploreTime; }
            set { _enemyExploreTime = value; }
        }

        /// <summary>
        /// Booleans encode as varint 0 or 1; because false is the default, only true is written, as
        /// key 0x30 then 0x01.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="isInstance", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool isInstance
        {
            get { return _isInstance; }
            set { _isInstance = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
