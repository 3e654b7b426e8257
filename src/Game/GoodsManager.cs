/*
 * Sends a goods compose request with modelId and num copied unchanged over the shared TCP
 * connection. The class holds no state, so Init, Dispose and Free do nothing.
 */
using UnityEngine;
using Util.Network;
using ProtoMessage;
 namespace Game
{
    public class GoodsManager : Util.BaseManager<GoodsManager>
    {


        public GoodsManager()
        {

        }

        public override void Init()
        {

        }
        
        public void RequesstGoodsCompose(int modelId, int num)
        {
            GoodsComposeRequest request = new GoodsComposeRequest();
            request.modelId = modelId;
            request.num = num;
            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(229001, request);
        }
        public override void Dispose()
        {
           
        }

        public override void Free()
        {
            
        }



    }
}
