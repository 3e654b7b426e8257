/*
 * Protobuf-net contract for one entry of an Achievement's condtionList: modelId and alreadyNum as
 * varint fields 1 and 2, left out of the output while they are 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"Condtion")]
    public class Condtion : IExtensible
    {
        private int _modelId;
        [ProtoMember(1, IsRequired = false, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId { get { return _modelId; } set { _modelId = value; } }

        private int _alreadyNum;
        [ProtoMember(2, IsRequired = false, Name = @"alreadyNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int alreadyNum { get { return _alreadyNum; } set { _alreadyNum = value; } }

        private IExtension extensionObject;
        /// <summary>
        /// Holds unrecognised fields read from the wire so they are written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
