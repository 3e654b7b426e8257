/*
 * Result of a recruit call: an int status at tag 2, the type at tag 3 and a repeated RecruitPrize
 * list named GoodList at tag 4. The list has no setter, so senders add to the instance's own list
 * and decoding appends each tag-4 record to it. Status 0 equals the default and is not written, so
 * a receiver sees 0 whether or not it was sent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetRecruitResponse")]
    public class PetRecruitResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetRecruitRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetRecruitRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Renaming this property in C# alone leaves the wire format unchanged, because tag 4
        /// identifies the field on the wire.
        /// </summary>
        private readonly List<RecruitPrize> _GoodList = new List<RecruitPrize>();
        [global::ProtoBuf.ProtoMember(4, Name=@"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RecruitPrize> GoodList
        {
            get { return _GoodList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
