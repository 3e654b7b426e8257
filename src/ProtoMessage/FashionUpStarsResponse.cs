/*
 * Carries a star count for a model id in a protobuf-net message whose msgID starts at
 * MID.FashionUpStarsRes. The msgID initializer and its DefaultValue are the same value. A msgID
 * that was never changed therefore writes no tag 1, and the reader's own constructor restores that
 * value.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"FashionUpStarsResponse")]
    public class FashionUpStarsResponse : ProtoBuf.IExtensible
    {
        public FashionUpStarsResponse() {}
        
        private MID _msgID = MID.FashionUpStarsRes;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.FashionUpStarsRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _modelId;
        /// <summary>
        /// modelId and stars are plain varints. A value of 0 is skipped entirely. A value of 5
        /// costs two bytes, the key 0x10 then 0x05. Any negative value costs ten value bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _stars;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stars", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int stars
        {
            get { return _stars; }
            set { _stars = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
