/*
 * Handles the server telling the client which map, line and position to enter. On a reconnect
 * before any scene exists, with the first-map trigger set, it only resets the disconnect helper
 * and reports success. Otherwise it records the line change and the entry position and then picks
 * a path. One path is a seamless in-place load, when both maps share a block id and allow
 * switching without loading. The other shows the loading panel and runs a full scene change. A
 * reconnect with a scene already loaded changes scene only for a different map id, then requests
 * load-finish and reloads data itself.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    //进入地图与位置-OS
    public class ProcesserEnterMapResponse : ProcesserBase<EnterMapResponse, ProcesserEnterMapResponse>
    {
        public const int ID = 214012;

        void RequestPostionSyn()
        {
        }

        public override void process()
        {
            // md is read by the new map's model id and its m_type is used without a null check, so
            // the id must exist in the map table.
            MapDef md = SingleInstance<MapDefManager>.instance.GetDataByID(m_ProtoObj.mapModelID);
            //通知服务器降落
            if (md.m_type == (int)Map_Type.Copy_Map)
            {
                BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false, false);
            }
            // Stops the queued creation coroutines and drops pending map objects, so objects sent
            // for the old map are not built after the switch.
            ProcesserMapObjectEnterMapResponse.Reset();
            if (SingleInstance<SceneManager>.instance.CurScene != null)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.NavmeshFind.Stop();//切图暂停导航寻路
            }
            //断线重连的情况
            if (SingleInstance<GameGlobalData>.instance.m_reconnection&& SingleInstance<SceneManager>.instance.CurScene==null && GameDefine.FIRST_MAP_ENTER_TRIGGER)
            {
                // This return skips the line change, position writes, load-finish request and
                // scene change below.
                DisconnectHelper.Instance.Reset();
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.ReconnectSocketSuccess);
                UnityEngine.Debug.Log("登录流程走完");
                return;
            }
            //同图切线
            BaseManager<NetWorkInfoManager>.instance.ReceiveMaplineChange(m_ProtoObj.lines, m_ProtoObj.line);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.ChangeLineSuccess);
            // The same server position goes to three places: the character's entry position (later
            // dropped onto the nav mesh by the load-finish handler), the scene manager's initial
            // position and the character transform.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.EnterMapPosition = Helper.NetV3ToV3(m_ProtoObj.position);

            Debug.Log(string.Format("EnterMap: {0}, Position: [x: {1}, y: {2}, z {3}]", m_ProtoObj.mapModelID, m_ProtoObj.position.x, m_ProtoObj.position.y, m_ProtoObj.position.z));
            SingleInstance<SceneManager>.instance.initPosition = Helper.NetV3ToV3(m_ProtoObj.position);
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position = Helper.NetV3ToV3(m_ProtoObj.position);
            if (SingleInstance<SceneManager>.instance.CurScene != null)
            {

                MapDef curMd = SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance<SceneManager>.instance.CurScene.MapID);
                MapDef laterMd = SingleInstance<MapDefManager>.instance.GetDataByID(m_ProtoObj.mapModelID);

                // All four must hold: not reconnecting, the same block id, and a zero without-load
                // flag on both the current and the new map. For example, block 3 to block 3 with
                // both flags 0 loads in place, while either flag at 1 shows the loading panel.
                if (!SingleInstance<GameGlobalData>.instance.m_reconnection && curMd.m_blockid == laterMd.m_blockid && laterMd.m_without_load_switch == 0 && curMd.m_without_load_switch == 0)
                {

                    // isWuFeng marks the in-place switch, and a water wave effect is added to the
                    // main camera for it.
                    SingleInstance<SceneManager>.instance.isWuFeng = true;
                    UnityEngine.Camera.main.gameObject.AddComponent<WaterWaveEffect>();

                    //加载地图
                    SingleInstance<SceneManager>.instance.CurScene.Load(m_ProtoObj.mapModelID);
                    SingleInstance<SceneManager>.Instance.ReleaseOnChangeMap();
                    // No ChangeScene runs on this path, so the load-finish request is sent here
                    // directly, and the method returns before WaitForResponse.Release.
                    SceneManager.Instance.RequestLoadFinish();//发送请求加载完成消息
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.RequestSynPosition(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position);
                    BaseManager<TeamInfoManager>.Instance.waitLeaveMapInstance = false;
                    return;
                }
                else
                {
                    //否则显示加载界面
                    SingleInstance<SceneManager>.instance.isWuFeng = false;
                    // The panel is shown only if it is not already up; a reconnect never shows it.
                    if (!UIManager.Instance.IsShowPanel("ui_loading_panel")&&!SingleInstance<GameGlobalData>.instance.m_reconnection)
                    {
                        UIManager.Instance.ShowUI("ui_loading_panel");
                    }
                }
            }
            else {
                SingleInstance<SceneManager>.instance.isWuFeng = false;
                if (!UIManager.Instance.IsShowPanel("ui_loading_panel") && !SingleInstance<GameGlobalData>.instance.m_reconnection)
                {
                    UIManager.Instance.ShowUI("ui_loading_panel");
                }
            }
            //切图清零
            if (BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState == (int)CharacterMountStateType.Ground_State)
            {
                // Only a character in the ground mount state is put back to idle; other fly states
                // are kept.
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
            }

            //如果断线，是同一张大地图，就不管，直接请求数据
            if (SingleInstance<GameGlobalData>.instance.m_reconnection)
            {
                // On reconnect the loaded scene is kept for the same map id; only a different id
                // causes a scene change.
                if (SingleInstance<SceneManager>.instance.CurScene != null && SingleInstance<SceneManager>.instance.CurScene.MapID != m_ProtoObj.mapModelID) //获得本地的场景，通知场景管理器进入新场景
                {
                    SingleInstance<SceneManager>.instance.ChangeScene(m_ProtoObj.mapModelID, null);
                }

                SceneManager.Instance.RequestLoadFinish();//发送请求加载完成消息
                DisconnectHelper.Instance.Reset();
                DisconnectHelper.Instance.ReconectData();
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.ReconnectSocketSuccess);
                UnityEngine.Debug.Log("登录流程走完");
            }
            else
            {
                SingleInstance<SceneManager>.instance.ChangeScene(m_ProtoObj.mapModelID, null);
            }
            BaseManager<TeamInfoManager>.Instance.waitLeaveMapInstance = false;

            // Reached on both the reconnect and the normal scene-change paths, but not on the
            // in-place switch or the early reconnect return.
            WaitForResponse.Release();
        }
    }
}
