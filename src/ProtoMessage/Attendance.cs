/*
 * Defines the Attendance protobuf message. It carries one integer day under tag 1 and keeps any
 * unrecognized fields so they can be written out again.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attendance")]
    public class Attendance : global::ProtoBuf.IExtensible
    {
        private int _day;


        private IExtension extensionObject;
        /// <summary>
        /// Because the default is zero, a day of 0 is left off the wire and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
