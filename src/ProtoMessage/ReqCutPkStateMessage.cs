/*
 * Requests a change of PK mode for one person. The message starts tagged with its own MID, and
 * personId and pktype are the payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ProtoMessage
{
  [Serializable, ProtoContract(Name=@"ReqCutPkStateMessage")]
  public class ReqCutPkStateMessage : IExtensible
  {
    
    /// <summary>
    /// The initialiser and DefaultValue hold the same id, so protobuf-net leaves the field out when
    /// it is unchanged and the reader still gets ReqCutPkState from the initialiser. Keep the two
    /// values equal.
    /// </summary>
    private MID _msgID = MID.ReqCutPkState;
    [ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(MID.ReqCutPkState)]
    public MID msgID
    {
      get { return _msgID; }
      set { _msgID = value; }
    }
    private long _personId;
    [ProtoMember(2, IsRequired = false, Name=@"personId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long personId
    {
      get { return _personId; }
      set { _personId = value; }
    }
    /// <summary>
    /// Uses the same pairing as msgID. PEACE_MODEL is never written, so a message without a pktype
    /// field decodes as PEACE_MODEL.
    /// </summary>
    private PK_Model _pktype = PK_Model.PEACE_MODEL;
    [ProtoMember(3, IsRequired = false, Name=@"pktype", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(PK_Model.PEACE_MODEL)]
    public PK_Model pktype
    {
      get { return _pktype; }
      set { _pktype = value; }
    }
    private IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
