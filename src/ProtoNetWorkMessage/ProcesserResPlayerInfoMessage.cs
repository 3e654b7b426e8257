/*
 * Handles the player info sent after login. It passes the data to the login system and the
 * equipment slots and registers camera events. On a reconnect it requests player data at once;
 * otherwise it asks for the novice guide steps and rearms the guide check. RequestPlayerData is
 * also called by the guide-list handler. On a reconnect it sends the load request directly;
 * otherwise it shows the loading panel and waits for pool preloading before sending the load
 * request and a batch of feature requests.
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
    public class ProcesserResPlayerInfoMessage : ProcesserBase<ResPlayerInfoMessage, ProcesserResPlayerInfoMessage>
    {
        public const int ID = 213103;

        public override void process()
        {
            var attribute = m_ProtoObj.playerAttribute;
            Debug.Log("进入游戏坐骑的状态: " + attribute.state + " " + attribute.mountsModelId + " " + attribute.wingModelId + " " + (CharacterMountStateType)attribute.actionStatus);
            SingleInstance<LoginSystem>.Instance.ReceivePlayerInfoMsg(m_ProtoObj);
            BaseManager<EquipSlotManager>.Instance.ReceiveAllMyEquipment(m_ProtoObj.playerAttribute.equipment);

            if (CameraChangeSys.I != null)
                CameraChangeSys.I.RegisterEvent();

            // A reconnect skips the guide flow and asks for player data directly.
            if (SingleInstance<GameGlobalData>.instance.m_reconnection)
            {
                //断线重连
                RequestPlayerData();
            }
            else
            {
                NoviceGuideStepRequest req = new NoviceGuideStepRequest();
                SingleInstance<TCPConnection>.instance.Send(req.msgID, req);
                // Cleared after the guide-step request is sent, so the guide-list handler makes
                // its start decision again for this login.
                ProcesserGameGuide_NoviceGuideList.s_newPlayerCheckPoint = false;
            }
        }

        public static void RequestPlayerData()
        {
            if (SingleInstance<GameGlobalData>.instance.m_reconnection)
            {
                //重连
                ReqLoadPlayerDataMessage reqLoadPlayerDataMessage = new ReqLoadPlayerDataMessage();
                SingleInstance<TCPConnection>.instance.Send(reqLoadPlayerDataMessage.msgID, reqLoadPlayerDataMessage);
            }
            else
            {
                if (!UIManager.Instance.IsShowPanel("ui_loading_panel"))
                {
                    UIManager.Instance.ShowUI("ui_loading_panel");
                }
                //等待加载PoolInitComponent三个
                BaseManager<PetAPI>.Instance.PreloadPooling<EffectQueuePlay>(EffectQueuePlay.Instance, 
                    delegate (float f)
                    {
                        // Set on every progress call, before the check for completion.
                        SingleInstance<SceneManager>.instance.IsFirstEnterMap = true;
                        // Progress f is clamped to 0..1 and mapped onto 0.01 to 0.05 of the
                        // loading bar; for example f = 0.5 gives 0.03, and any f of 1 or more
                        // gives 0.05.
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.LoadingUI_Progress, Mathf.Lerp(0.01f, 0.05f, Mathf.Clamp01(f)), Helper.GetLanguage(60000604));
                        // The load request and the feature requests below are sent only when f is
                        // exactly 2.
                        if (f == 2f)
                        {
                            ReqLoadPlayerDataMessage reqLoadPlayerDataMessage = new ReqLoadPlayerDataMessage();
                            SingleInstance<TCPConnection>.instance.Send(reqLoadPlayerDataMessage.msgID, reqLoadPlayerDataMessage);

                            BaseManager<ActivityData>.instance.SendActivityListREQ(1);
                            BaseManager<GuildInfoManager>.Instance.RequestMyGuildInfo();
                            BaseManager<EmailManager>.instance.ReqMailListMessage();
                            BaseManager<FashionInfoManager>.Instance.RequestFashionList();
                            BaseManager<PlayerManager>.Instance.ReqServerLevel();
                            BaseManager<GrowthInfoManager>.instance.RequestGrowthList();
                            BaseManager<FriendInfoManager>.instance.RequestContactsList();

                            ChatHelper.CheckVoiceOpen();
                        }
                    });
            }
        }
    }
}
