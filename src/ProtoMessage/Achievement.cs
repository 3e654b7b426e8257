/*
 * Protobuf-net contract for an achievement record: three integer fields and a repeated Condtion
 * list, serialized under field numbers 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"Achievement")]
    public class Achievement : IExtensible
    {
        private int _modelId;
        /// <summary>
        /// TwosComplement writes plain varints. With DefaultValue set, protobuf-net leaves out
        /// fields that still equal 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId { get { return _modelId; } set { _modelId = value; } }

        private long _getTime;
        [ProtoMember(2, IsRequired = false, Name = @"getTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long getTime { get { return _getTime; } set { _getTime = value; } }

        private int _status;
        [ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// This has a getter only, so protobuf-net fills this existing list when deserializing, and
        /// the readonly list is never replaced.
        /// </summary>
        private readonly List<Condtion> _condtionList = new List<Condtion>();
        [ProtoMember(4, Name = @"condtionList", DataFormat = DataFormat.Default)]
        public List<Condtion> condtionList { get { return _condtionList; } }

        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields with unknown numbers so they survive a read and a write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
