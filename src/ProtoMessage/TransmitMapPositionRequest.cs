/*
 * Carries a map position request tagged MID.TransmitMapPositionReq, with a Vector3 position, a map
 * id and an isFlyShoes flag. The msgID initializer matches its DefaultValue, so the id is skipped
 * when unchanged and restored on read.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransmitMapPositionRequest")]
    public class TransmitMapPositionRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TransmitMapPositionReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TransmitMapPositionReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// position is a nested Vector3 written length-prefixed under tag 2. It starts null and is
        /// then omitted, so a reader gets null rather than a zero vector when the sender left it
        /// unset.
        /// </summary>
        private Vector3 _position = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// mapId and isFlyShoes are omitted at 0 and false, so a reader sees those values whenever
        /// the fields are absent.
        /// </summary>
        private int _mapId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        private bool _isFlyShoes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isFlyShoes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isFlyShoes
        {
            get { return _isFlyShoes; }
            set { _isFlyShoes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
