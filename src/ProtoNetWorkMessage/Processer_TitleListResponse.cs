/*
 * On process, passes the received titleList to the shared TitleManager's OnUpdateData.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 称号列表
    /// </summary>
    public class Processer_TitleListResponse : ProcesserBase<TitleListResponse, Processer_TitleListResponse>
    {
        public new const int ID = 120002;
        public override void process()
        {
            BaseManager<TitleManager>.Instance.OnUpdateData(m_ProtoObj.titleList);
        }
    }
}
