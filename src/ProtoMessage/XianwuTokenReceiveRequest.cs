/*
 * Request carrying two repeated int lists, ordinaryRewards and advancedRewards, under tags 2 and 3
 * beside msgID.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{

	[Serializable, ProtoContract(Name=@"XianwuTokenReceiveRequest")]
	public class XianwuTokenReceiveRequest : IExtensible
	{
		public XianwuTokenReceiveRequest() {}
		
		private MID _msgID = MID.XianwuTokenReceiveReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenReceiveReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The list is getter-only and created with the object, so it is never null. An empty list
		/// writes no bytes, and a reader then sees an empty list rather than null.
		/// </summary>
		private readonly List<int> _ordinaryRewards = new List<int>();
		[ProtoMember(2, Name=@"ordinaryRewards", DataFormat = DataFormat.TwosComplement)]
		public List<int> ordinaryRewards
		{
			get { return _ordinaryRewards; }
		}
  
		/// <summary>
		/// Encoded independently of ordinaryRewards; either list may be empty.
		/// </summary>
		private readonly List<int> _advancedRewards = new List<int>();
		[ProtoMember(3, Name=@"advancedRewards", DataFormat = DataFormat.TwosComplement)]
		public List<int> advancedRewards
		{
			get { return _advancedRewards; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
