/*
 * Response reporting a guild challenge outcome through its msgID and a victory flag. The flag is a
 * 0/1 varint under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChallengeFinshResponse")]
    public class GuildChallengeFinshResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildChallengeFinshRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.GuildChallengeFinshRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// False matches the DefaultValue and is never written. A false result therefore arrives
        /// with no tag 2, and the receiver reads the constructor's false.
        /// </summary>
        private bool _victory;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"victory", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool victory
        {
            get { return _victory; }
            set { _victory = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
