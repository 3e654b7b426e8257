/*
 * Declares the protobuf messages for a first-charge exchange. Each request carries only a MID. The
 * response adds a nested FirstCharge that holds an integer status and modelID. Every msgID field
 * starts at its own message's MID value, and that value is also its declared default, so
 * protobuf-net omits the tag when it is unchanged and a reader of these classes gets it back from
 * the field initializer. Each class keeps unknown fields in an extension object that is created on
 * demand, so they survive a decode and re-encode.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FirstChargeRequest")]
    public class FirstChargeRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue must name the same MID. If they differed, an unchanged
        /// message would be written without tag 1 and read back with the initializer's value rather
        /// than the one that was set.
        /// </summary>
        private MID _msgID = MID.FirstChargeReq;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.FirstChargeReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Returns the stored extension, creating it only when createIfMissing is true.
        /// protobuf-net uses it to hold fields whose tags this class does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 活动信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FirstChargeResponse")]
    public class FirstChargeResponse : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null until set. A null reference is not written, so a response decoded without tag 2
        /// leaves firstCharge null, and callers must check for that.
        /// </summary>
        private FirstCharge _firstCharge;
        
        private MID _msgID = MID.FirstChargeRes;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.FirstChargeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"firstCharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(FirstCharge))]
        public FirstCharge firstCharge
        {
            get { return _firstCharge; }
            set { _firstCharge = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 领取礼包请求
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FirstChargePackageRequest")]
    public class FirstChargePackageRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FirstChargePackageReq;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.FirstChargePackageReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members default to zero, so a status or modelID of 0 produces no bytes and an all-zero
    /// FirstCharge encodes as an empty nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FirstCharge")]
    public class FirstCharge : global::ProtoBuf.IExtensible
    {
        private int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _modelID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
