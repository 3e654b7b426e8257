/*
 * Handles the hire-robot response. It raises MoveTips with a localized string, then calls
 * TeamInfoManager.recruitResultCall if one is set. When no callback is set, it only logs a debug
 * line, and nothing is retried.
 */
using ProtoMessage;
using Game;
using Util.Network.NetWorkMessage;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 雇佣佣兵属性组合reponse
    /// </summary>
    public class ProcesserRelation_HireRobotResponse : ProcesserBase<HireRobotResponse, ProcesserRelation_HireRobotResponse>
    {
        public const int ID = 217126;
        public override void process()
        {
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1393012));
            if (TeamInfoManager.Instance.recruitResultCall != null)
            {
                TeamInfoManager.Instance.recruitResultCall();
            }
            else 
            {
                UnityEngine.Debug.Log("客户端RecruitMercenary方法回调=Null");
            }
        }
    }
}
