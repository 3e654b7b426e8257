/*
 * Message carrying presentation ids for one entity: a 64-bit id in tag 2, then a dialog id, a
 * sound id string, an animation id and an effect id in tags 3 to 6. Every field is optional and
 * left off the wire at its default, so a receiver reading zero or an empty string cannot tell it
 * from an unset field.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "ResMonsterPlayMessage")]
    public class ResMonsterPlayMessage : IExtensible
    {

        private MID _msgID = MID.ResMonsterPlay;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.ResMonsterPlay)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Uses 64 bits while the other ids use 32, and negative ids cost ten bytes.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _dialogID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "dialogID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dialogID
        {
            get { return _dialogID; }
            set { _dialogID = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so reads never see null on a fresh instance.
        /// An empty string matches the DefaultValue and is skipped, while other text is written as
        /// UTF-8 with a length prefix.
        /// </summary>
        private string _soundID = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "soundID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string soundID
        {
            get { return _soundID; }
            set { _soundID = value; }
        }

        /// <summary>
        /// Each of the three int ids that follow is its own signed varint tag, independent of the
        /// others.
        /// </summary>
        private int _animationID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "animationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int animationID
        {
            get { return _animationID; }
            set { _animationID = value; }
        }

        private int _effectID;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "effectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int effectID
        {
            get { return _effectID; }
            set { _effectID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
