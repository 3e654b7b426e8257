/*
 * Handles the server's confirmation that the client finished loading the map it was sent to. If
 * the player is in a team, it asks for a team state refresh. It then tells the scene manager
 * loading is over, clears the loading flag and raises the load-finished event. Finally it places
 * the main character at the entry position that the enter-map handler stored, dropped onto the nav
 * mesh.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine.AI;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class ProcesserEnterMapLoadFinishResponse : ProcesserBase<EnterMapLoadFinshResponse, ProcesserEnterMapLoadFinishResponse>
    {
        public const int ID = 214010;

        public override void process()
        {
            if (BaseManager<TeamInfoManager>.Instance.HasJoinedTeam())
            {
                BaseManager<TeamInfoManager>.Instance.IsUpdateTeam = true;
                BaseManager<TeamInfoManager>.Instance.RequestTeamStateUpdate();
            }

            SceneManager.Instance.AfterSceneLoadOver(m_ProtoObj.mapId);
            SingleInstance<SceneManager>.instance.tagServerEnterMapLoading = false;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_EnterMapLoadFinsh, m_ProtoObj);

            NavMeshHit hit;
            // Samples within 30 units of the entry point on any area. Only the hit's height is
            // copied, so x and z stay as the server sent them; with no hit the position is used
            // unchanged.
            if (NavMesh.SamplePosition(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.EnterMapPosition, out hit, 30, NavMesh.AllAreas))
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.EnterMapPosition.y = hit.position.y;
            }
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.EnterMapPosition;
            // Moves the AI helper's wait flag from 1 to 2; any other value is left as it is.
            if (BaseManager<AI.MainCharacterAIHelper>.Instance.waitTeamUpdate == 1)
            {
                BaseManager<AI.MainCharacterAIHelper>.Instance.waitTeamUpdate = 2;
            }
        }
    }
}
