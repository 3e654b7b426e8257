/*
 * Describes a push applied to a person, a float dircetionY and a Vector3 destination, and is
 * embedded in CountTarget and HurtResultInfo. protobuf-net writes dircetionY as a four-byte
 * fixed32 under key 0x0D unless it equals 0. It writes destination as a nested length-delimited
 * message.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"PersonRepel")]
    public class PersonRepel : ProtoBuf.IExtensible
    {
        public PersonRepel() {}
        
        private float _dircetionY;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dircetionY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float dircetionY
        {
            get { return _dircetionY; }
            set { _dircetionY = value; }
        }
        private Vector3 _destination;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"destination", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 destination
        {
            get { return _destination; }
            set { _destination = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
