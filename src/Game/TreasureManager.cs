/*
 * Handles treasure-map digging. When the server answers with treasure data, the bag panel is
 * hidden and the treasure's map is looked up through `TreasureDefManager`. Only when the player is
 * already on that map is the character walked to the dig point. On arrival it opens the collect
 * panel and switches the main character to the collect state. The dig and remove requests are
 * empty messages sent with fixed message ids.
 */
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using AI;
using Util.Resources;
using ProtoBuf;
using ProtoMessage;
using UnityEngine.AI;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    /// <summary>
    /// 藏宝图挖宝
    /// </summary>
    public class TreasureManager : Util.BaseManager<TreasureManager>
    {
        public TreasureManager()
        {

        }

        public override void Dispose()
        {

        }

        public override void Free()
        {
        }

        public override void Init()
        {

        }


        // 收到挖宝数据
        public void RecieveTreasureData(TreasureResponse msg)
        {
            UIFrameWork.UIManager.Instance.HideUI("ui_bag_panel", false);
            // The definition returned for `treasureId` is read without a null check, so the
            // treasure id must exist in `TreasureDefManager`.
            int mapid = SingleInstance<TreasureDefManager>.instance.GetDataByID(msg.treasureId).m_map_id;
            // 判断宝藏所在地图id
            if (SingleInstance<SceneManager>.instance.CurScene.MapID == mapid)
            {
                // On any other map the response only hides the bag panel.
                TreasureMove(msg.vector3);
            }
        }


        //挖宝请求
        public void ReqDigTreasure()
        {
            TreasureDigRequest _Req = new TreasureDigRequest();
            SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.TreasureDigReq, _Req);
        }

        public void ReqRemoveDigTreasure()
        {
            TreasureRemoveRequest _Req = new TreasureRemoveRequest();
            SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.TreasureRemoveReq, _Req);
        }

        public void TreasureMove(ProtoMessage.Vector3 vec3)
        {
            Vector3 v3 = Util.Helper.NetV3ToV3(vec3, false);
            NavMeshHit hit;
            // This looks for a nav mesh point within 2 units of the dig spot across all areas
            // (mask -1). If none is found, the character does not move and no panel opens.
            if (UnityEngine.AI.NavMesh.SamplePosition(v3, out hit, 2.0f, -1))
            {
                BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(hit.position, 6f, () =>
                {
                    // This callback runs when the move completes, so the collect panel and state
                    // appear only once the character reaches the sampled point.
                    UIFrameWork.UIManager.Instance.ShowUI("ui_collect_treasure_panel");
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECT_STATE);
                });
            }
        }
    }
}
