/*
 * Shows or removes a scene effect for worship, computes an experience amount from the player's
 * level, and sends worship request messages to the server. AddWorshipArea and RemoveWorshipArea
 * act only when the map id matches the map of definition 1001. Both find the effect by its
 * GameObject name, so the name given to the spawned copy is what links them. Only AddWorshipArea
 * checks isOpenWorship and the worship button cable. Each request method builds a message and
 * sends it with its own msgID, and no reply is handled in this class.
 */
using System;
using Util;
using Util.SingleInstance;
using Util.Network;
using ProtoMessage;
using Util.DebugTools;
using Util.Resources;
using DG.Tweening;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 膜拜管理
    /// </summary>
    public class WorshipManager : BaseManager<WorshipManager>
    {
        public WorshipInActionResponse response;
        public bool isEnterExpArea = false;
        /// <summary>
        /// 标记是否开启，防止升级中显示
        /// </summary>
        public bool isOpenWorship = false;

        public override void Init()
        {
           
        }
        /// <summary>
        /// 加入膜拜区域
        /// </summary>
        /// <param name="mapId"></param>
        public void AddWorshipArea(int mapId)
        {
            // Returns before touching the scene while the feature flag is off.
            if (!isOpenWorship)
                return;
            if (GetWorshipDef().m_mapId != mapId)
                return;
            string fxName = "FX_scene_mobai";
            GameObject newGo = GameObject.Find(fxName);
            // The effect loads only when the worship button cable exists and no object with that
            // name is already present, so repeated calls do not stack copies.
            if (BaseManager<BattleManager>.instance.GetInhaulCable(InhaulCableEnum.WORSHIP_BUTTON) != null && newGo == null)
            {
                //加载膜拜特效
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(fxName, (GameObject obj) => {
                    GameObject go = GameObject.Instantiate(obj);
                    // Instantiate adds "(Clone)" to the name, so the clone is renamed back to
                    // fxName for the Find calls here and in RemoveWorshipArea.
                    go.name = fxName;
                    go.SetActive(true);
                }, true);
            }
        }

        /// <summary>
        /// Has no isOpenWorship check, so it removes the effect whenever the map matches.
        /// </summary>
        public void RemoveWorshipArea(int mapId)
        {
            if (GetWorshipDef().m_mapId != mapId)
                return;
            string fxName = "FX_scene_mobai";
            GameObject newGo = GameObject.Find(fxName);
            if (newGo != null)
            {
                // Destroy takes effect at the end of the frame, so an AddWorshipArea call in the
                // same frame still finds the object and does not reload it.
                GameObject.Destroy(newGo);
            }
        }

        /// <summary>
        /// Worked example at level 10: 10/2.9f is float division (3.448), (600)*(12.448)*0.2 =
        /// 1493.79, and Ceiling gives 1494. At level 1 the value is 280.34, which gives 281.
        /// </summary>
        public int AddOneExp()
        {
            int playerLevel = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            ///((玩家等级*50+100)*(9+玩家等级/2.9)*经验系数 = 经验
            double addExp = ((playerLevel * 50 + 100) * (9f + playerLevel / 2.9f) * 0.2f);
            return (int)System.Math.Ceiling(addExp);
        }

        public WorshipDef GetWorshipDef()
        {
            // Every worship lookup goes through this one definition id.
            return SingleInstance<WorshipDefManager>.instance.GetDataByID(1001);
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
            
        }
        public void ReqWorship()
        {
            WorshipRequest msg = new WorshipRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }
        public void ReqWorshipLuckDraw()
        {
            WorshipLuckDrawRequest msg = new WorshipLuckDrawRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }
        public void RequestWorshipReward()
        {
            WorshipRewardRequest msg = new WorshipRewardRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }
        public void RequestWorshipCollectionWelfare()
        {
            WorshipCollectionWelfareRequest msg = new WorshipCollectionWelfareRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public void RequestWorshipModifyWelfare(long targetID)
        {
            WorshipModifyWelfareRequest msg = new WorshipModifyWelfareRequest();
            // targetID is the only payload field set in any request here.
            msg.targetID = targetID;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public void RequestWorshipEnter()
        {
            WorshipEnterRequest msg = new WorshipEnterRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }
        public void RequestWorshipExit()
        {
            WorshipExitRequest msg = new WorshipExitRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }
    }
}
