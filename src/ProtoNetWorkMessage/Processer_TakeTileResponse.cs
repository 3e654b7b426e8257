/*
 * On process, tells the shared TitleManager that a TakeTileResponse came in, passing none of the
 * message's fields.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 佩戴或卸下称号结果
    /// </summary>
    public class Processer_TakeTileResponse : ProcesserBase<TakeTileResponse, Processer_TakeTileResponse>
    {
        public new const int ID = 120004;
        public override void process()
        {
            BaseManager<TitleManager>.Instance.OnTakeTileResponse();
        }
    }
}
