/*
 * Holds the latest open-privilege response for other code to read. Init creates an empty response
 * so Data is not null before the first reply, and each received response replaces it whole.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;

public class OpenServicePrivilegeManager : BaseManager<OpenServicePrivilegeManager>
{
    public OpenPrivilegeResponse Data { get; private set; }

    public override void Init()
    {
        Data = new OpenPrivilegeResponse();
    }

    public override void Dispose()
    {

    }

    public override void Free()
    {

    }

    public void ReceiveOpenPrivilegeResponse(OpenPrivilegeResponse _Data)
    {
        Data = _Data;
    }
}
