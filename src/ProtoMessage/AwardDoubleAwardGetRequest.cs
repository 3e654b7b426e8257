/*
 * Request message that asks for an activity's reward by id, carrying the message kind in tag 1 and
 * the activity id in tag 2.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "AwardDoubleAwardGetRequest")]
    public class AwardDoubleAwardGetRequest: IExtensible
    {

        /// <summary>
        /// Starts at this request's own message kind. Because the DefaultValue matches,
        /// protobuf-net leaves tag 1 out while it is unchanged, and a decoded message missing tag 1
        /// keeps this value.
        /// </summary>
        private MID _msgID = MID.AwardDoubleAwardGetReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.AwardDoubleAwardGetReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        private int _activityId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
