/*
 * Sends draw requests over the TCP connection: DrawDivinationRequest sends an empty divination
 * request, and DrawSolutionRequest sends a solution request carrying the given model ID. The
 * public state fields are declared here but not set by these methods.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Resource;
using Util.Network;
using ProtoMessage;

namespace Game
{
    public class SignManager : BaseManager<SignManager>
    {
        public int signState;
        public DrawPushResponse signPushMsg;
        public int countDown;

        public override void Dispose()
        {
            
        }

        public override void Free()
        {
            
        }

        public override void Init()
        {
            
        }

        public void DrawDivinationRequest()
        {
            ProtoMessage.DrawDivinationRequest depMessage = new ProtoMessage.DrawDivinationRequest();
            TCPConnection.instance.Send(MID.DrawDivinationReq, depMessage);
        }

        public void DrawSolutionRequest(int modelid)
        {
            ProtoMessage.DrawSolutionRequest depMessage = new ProtoMessage.DrawSolutionRequest();
            depMessage.modelId = modelid;
            TCPConnection.instance.Send(MID.DrawSolutionReq, depMessage);
        }

    }
}
