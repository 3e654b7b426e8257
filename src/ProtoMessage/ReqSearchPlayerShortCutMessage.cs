/*
 * Request tagged ReqSearchPlayerShortCut with no payload beyond its tag;
 * ResSearchPlayerShortCutMessage carries a list of Friends.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqSearchPlayerShortCutMessage")]
    public class ReqSearchPlayerShortCutMessage : IExtensible
    {
        /// <summary>
        /// The only field, and it equals DefaultValue, so a freshly built request encodes to zero
        /// bytes; decoding it restores the tag from this initializer.
        /// </summary>
        private MID _msgID = MID.ReqSearchPlayerShortCut;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ReqSearchPlayerShortCut)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
