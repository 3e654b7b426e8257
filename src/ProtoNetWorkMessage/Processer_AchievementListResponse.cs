/*
 * On process, the achievementList of the AchievementListResponse held in m_ProtoObj is handed to
 * the shared AchievementManager's UpdateData.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 成就列表
    /// </summary>
    public class Processer_AchievementListResponse : ProcesserBase<AchievementListResponse, Processer_AchievementListResponse>
    {
        public new const int ID = 170002;
        public override void process()
        {
            BaseManager<AchievementManager>.Instance.UpdateData(m_ProtoObj.achievementList);
        }
    }
}
