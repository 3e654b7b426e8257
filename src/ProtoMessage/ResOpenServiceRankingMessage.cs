/*
 * Carries a page of OpenServiceRanking rows on tag 2 and two ints, type on tag 3 and page on tag
 * 4, under message id ResOpenServiceRanking. The ints use plain varint encoding and are left off
 * the wire when 0, so a reader cannot tell 0 from absent. Fields with unknown tags go to the
 * extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOpenServiceRankingMessage")]
    public class ResOpenServiceRankingMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResOpenServiceRanking;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResOpenServiceRanking)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Never null; decoded rows are appended to this existing list in wire order.
        /// </summary>
        private readonly List<OpenServiceRanking> _rankingList = new List<OpenServiceRanking>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rankingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OpenServiceRanking> rankingList
        {
            get { return _rankingList; }
        }
        /// <summary>
        /// The default of 0 is not written.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The contract does not restrict the range; a negative page would encode as ten varint
        /// bytes.
        /// </summary>
        private int _page;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
