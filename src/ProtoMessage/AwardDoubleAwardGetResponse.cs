/*
 * Reply to AwardDoubleAwardGetRequest, carrying the message kind, an optional nested Award and a
 * flag in tags 1 to 3.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "AwardDoubleAwardGetResponse")]
    public class AwardDoubleAwardGetResponse: IExtensible
    {

        private MID _msgID = MID.AwardDoubleAwardGetRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.AwardDoubleAwardGetRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Null until set or decoded. A null award is not written, so receivers must check for null
        /// before reading its fields.
        /// </summary>
        private Award _award;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Award award
        {
            get { return _award; }
            set { _award = value; }
        }

        /// <summary>
        /// Encoded as a varint in tag 3. False equals the DefaultValue and is left off the wire, so
        /// a reply without the tag reads as false.
        /// </summary>
        private bool _isGet;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "isGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isGet
        {
            get { return _isGet; }
            set { _isGet = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
