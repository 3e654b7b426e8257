/*
 * Request message holding only its preset message kind. Leaving msgID unchanged means tag 1 is
 * skipped on encode and filled from the initializer on decode.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "QualificationEnquiryRequest")]
    public class QualificationEnquiryRequest: IExtensible
    {

        /// <summary>
        /// Setting a different kind puts it on the wire, since it then differs from the
        /// DefaultValue.
        /// </summary>
        private MID _msgID = MID.QualificationEnquiryReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.QualificationEnquiryReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
