/*
 * Moves a team member who is not the captain to the captain. The target position comes from the
 * locally stored captain data, not from the message. A position sync is requested only when the
 * captain is on the current scene's map and more than 15 units away.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UIFrameWork;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求队长传送至
    /// </summary>
    public class ProcesserRelation_TransmitToCaptainRespnse : ProcesserBase<TransmitToCaptainRespnse, ProcesserRelation_TransmitToCaptainRespnse>
    {
        public const int ID = 217122;
        public override void process()
        {
            if (TeamInfoManager.instance.HasJoinedTeam() && !TeamInfoManager.instance.IsCaptain())
            {
                RelationObject captain;
                if (TeamInfoManager.instance.FindCaptain(out captain)) 
                {
                    Vector3 pos = Helper.NetV3ToV3(captain.position);
                    if (SceneManager.instance.CurSceneMapId == captain.mapModelId)
                    {
                        // Example: at a distance of 20 the player is synced to the captain. At 10
                        // or at exactly 15, nothing happens.
                        if (Vector3.Distance(pos, MainCharacterBase.instance.transform.position) > 15f)
                        {
                            MainCharacterBase.instance.RequestSynPosition(pos);
                        }
                    }
                }
            }
        }
    }
}
