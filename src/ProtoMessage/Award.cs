/*
 * Describes one reward entry as a protobuf-net contract: an activity id, a status, a list of
 * AwardGoods entries and an added count, each bound to a fixed wire tag from 1 to 4. It travels
 * nested inside AwardDoubleAwardGetResponse, and the AwardGoods items in its list carry their own
 * separate tag numbers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "Award")]
    public class Award: IExtensible
    {

        private int _activityId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        private int _status;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        
        /// <summary>
        /// Read-only and created up front, so the getter never returns null. No packing is set, so
        /// each AwardGoods is written as its own length-prefixed tag-3 entry, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<AwardGoods> _awardGoods = new System.Collections.Generic.List<AwardGoods>();
        [global::ProtoBuf.ProtoMember(3, Name = "awardGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardGoods> awardGoods
        {
            get { return _awardGoods; }
        }

        private int _addNum;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "addNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addNum
        {
            get { return _addNum; }
            set { _addNum = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
