/*
 * Declares the protobuf messages for a recharge-VIP exchange. A request carries only its MID. A
 * response holds a list of RechargeVip entries with the recharge total and two VIP levels, and a
 * package request names one vipLevel. Each msgID starts at and defaults to its own MID value, so
 * protobuf-net leaves it out when unchanged and a reader of these classes restores it from the
 * initializer. Unknown tags are kept in each class's extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 充值达人活动信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeVipRequest")]
    public class RechargeVipRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.RechargeVipReq;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.RechargeVipReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 充值达人活动信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeVipResponse")]
    public class RechargeVipResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled by appending during deserialization through the get-only rechargeVipList
        /// property. Entries are written one per tag-2 field in list order.
        /// </summary>
        private readonly List<RechargeVip> _rechargeVipList = new List<RechargeVip>();
        
        private int _rechargeTotal;
        
        private int _vipLevel;
        
        /// <summary>
        /// ReceiveVipLevel keeps its capitalized name in the contract as well as in C#. The binary
        /// format matches by tag 5, so the name matters only to tools that read contract names.
        /// </summary>
        private int _ReceiveVipLevel;


        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.RechargeVipRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Placing the field after its property changes nothing. The initializer does not depend on
        /// other fields, and the tags decide the wire order.
        /// </summary>
        MID _msgID = MID.RechargeVipRes;
        [global::ProtoBuf.ProtoMember(2, Name=@"rechargeVipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RechargeVip> rechargeVipList
        {
            get { return _rechargeVipList; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rechargeTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rechargeTotal
        {
            get { return _rechargeTotal; }
            set { _rechargeTotal = value; }
        }
        /// <summary>
        /// vipLevel and ReceiveVipLevel are separate integers under tags 4 and 5, and this class
        /// does not check one against the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ReceiveVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int ReceiveVipLevel
        {
            get { return _ReceiveVipLevel; }
            set { _ReceiveVipLevel = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 领取某个等级的VIP礼包请求
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeVipPackageRequest")]
    public class RechargeVipPackageRequest : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// vipLevel defaults to 0, which is omitted when encoded, so a request for level 0 arrives
        /// exactly like one that never set the level.
        /// </summary>
        private int _vipLevel;
        
        private MID _msgID = MID.RechargeVipPackageReq;

        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(MID.RechargeVipPackageReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
