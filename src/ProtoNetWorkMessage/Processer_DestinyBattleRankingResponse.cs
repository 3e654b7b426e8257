/*
 * Chooses a result panel from a DestinyBattleRankingResponse: type 1 opens
 * ui_lifebattle_report_panel and every other type opens ui_battle_field_end_panel, each given the
 * whole message.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    public class Processer_DestinyBattleRankingResponse : ProcesserBase<DestinyBattleRankingResponse, Processer_DestinyBattleRankingResponse>
    {
        public const int ID = 232067;

        public Processer_DestinyBattleRankingResponse()
        {

        }
        public override void process()
        {
            // Any value but 1, including 0, falls to the else branch.
            if (m_ProtoObj.type == 1)
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_lifebattle_report_panel", m_ProtoObj);
            }
            else
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_battle_field_end_panel", m_ProtoObj);
            }
        }
    }
}
