/*
 * Keeps client-side state for the main character's PK mode, PK value and one-on-one duels. The
 * Request methods build protocol messages and send them over the shared TCP connection, and the
 * Receive methods take server messages and update the fields. ReceiveDuelConsent starts a duel by
 * recording the opponent, the duel id, the start time and the midpoint between both fighters.
 * CheckIfIsOutSideArea adds Time.deltaTime on each call, so its timing is only right when called
 * once per frame during the duel. ReceiveDuelOver clears the duel state.
 */
using UIFrameWork;
using UnityEngine;
using Util;
using SingleInstance = Util.SingleInstance;
using Network = Util.Network;

namespace Game
{
    /// <summary>
    /// PK信息管理器
    /// 主角与战斗相关的信息管理
    /// </summary>
    public class PKInfoManager : BaseManager<PKInfoManager>
    {
        /// <summary>
        /// 当前PK模式
        /// </summary>
        public ProtoMessage.PK_Model currentPkMode = ProtoMessage.PK_Model.PEACE_MODEL;

        /// <summary>
        /// 当前决斗模式的对手
        /// </summary>
        public long currentDuelTarget;
        
        /// <summary>
        /// 是否正在决斗中
        /// </summary>
        public bool IsInDuelState;

        /// <summary>
        /// PK值
        /// </summary>
        public int pkValue;

        /// <summary>
        /// Time.time when the duel started; the in-range message reports 120 minus the seconds
        /// elapsed since then.
        /// </summary>
        public float duelStartTime { get; private set; }
        
        /// <summary>
        /// Time.time of the last PK value update, the base for GetPKValueTimeRemain.
        /// </summary>
        private float pkValueRefreshTime;

        /// <summary>
        /// The server's duel id, returned in RequestDuelOver and reset to 0 by ReceiveDuelOver.
        /// </summary>
        private long duelUUId;
        
        /// <summary>
        /// 决斗开始时战斗位置的中点
        /// </summary>
        private Vector3 duelStartPos; 
        
        /// <summary>
        /// 离开战斗区域超时(不可超过5秒)
        /// </summary>
        private float deltaPKOutRange; 

        /// <summary>
        /// 获取pk值剩余时间
        /// </summary>
        /// <returns></returns>
        public int GetPKValueTimeRemain()
        {
            // Each PK point counts for 120 seconds. A value of 3 refreshed 50 seconds ago gives
            // 360 - 50 = 310. The result is not clamped and goes negative once that time has
            // passed.
            return pkValue * 120 - (int) (Time.time - pkValueRefreshTime);
        }

        public override void Init()
        {
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        /// <summary>
        /// 发起改变pk状态请求
        /// </summary>
        public void RequestPkStateChanged(ProtoMessage.PK_Model type)
        {
            ProtoMessage.ReqCutPkStateMessage msg = new ProtoMessage.ReqCutPkStateMessage();
            // Reads the id from the main character singleton, which must exist when this is
            // called.
            msg.personId = SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
            msg.pktype = type;
            SingleInstance.SingleInstance<Network.TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 发起决斗开始请求
        /// </summary>
        public void RequestDuelStart(long playerId)
        {
            // With no current scene, or a scene that does not allow duels, a localized tip is
            // shown and nothing is sent.
            if (SceneManager.instance.CurScene == null || !SceneManager.instance.CurScene.CanBeDuel())
            {
                SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,
                    Helper.GetLanguage(70000043));
                return;
            }
            ProtoMessage.ReqDuelMessage msg = new ProtoMessage.ReqDuelMessage();
            msg.byInvitePersonID = playerId;
            SingleInstance.SingleInstance<Network.TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 响应决斗邀请操作
        /// </summary>
        public void RequestDuelConsent(int type, long playerId)
        {
            // ReceiveDuelInvite passes 1 from two of its callbacks and 2 from the third.
            ProtoMessage.ReqConsentDuelMessage msg = new ProtoMessage.ReqConsentDuelMessage();
            msg.consentType = type;
            msg.invitePersonID = playerId;
            SingleInstance.SingleInstance<Network.TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 发起决斗结束请求(主动退出决斗）
        /// </summary>
        public void RequestDuelOver()
        {
            ProtoMessage.ReqDuelOverMessage msg = new ProtoMessage.ReqDuelOverMessage();
            msg.duelID = duelUUId;
            SingleInstance.SingleInstance<Network.TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 收到PK状态改变[刷新UI]
        /// </summary>
        public void ReceivePKStateChanged(ProtoMessage.PK_Model type)
        {
            currentPkMode = type;
        }

        /// <summary>
        /// 收到决斗邀请消息
        /// </summary>
        public void ReceiveDuelInvite(ProtoMessage.ResDuelMessage msg)
        {
            // An invite from a character not known locally is dropped without any reply.
            MessageCharacter c = CharacterManager.instance.GetCharacter(msg.invitePersonID);
            if (c != null)
            {
                string str = string.Format("玩家<color=#2B5B9EFF>{0}</color>向你发起决斗,若同意决斗将自动切换回和平模式!", c.mInfoBase.Name);
                // All three callbacks hide the tips panel before replying, so it closes whichever
                // path is taken.
                UI.UITipsPanel.DoCountDown(str, 5f, () =>
                    {
                        UIManager.Instance.HideUI("ui_tips_panel", false);
                        RequestDuelConsent(1, c.mInfoBase.ID);
                    }, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080), () =>
                    {
                        UIManager.Instance.HideUI("ui_tips_panel", false);
                        RequestDuelConsent(1, c.mInfoBase.ID);
                    },
                    () =>
                    {
                        UIManager.Instance.HideUI("ui_tips_panel", false);
                        RequestDuelConsent(2, c.mInfoBase.ID);
                    });
            }
        }

        /// <summary>
        /// 战斗模式的目标
        /// </summary>
        /// <param name="playerId"></param>
        public bool IsDuelTarget(long playerId)
        {
            // Returns false outside a duel even when the id matches.
            return IsInDuelState && playerId == currentDuelTarget;
        }
        
        /// <summary>
        /// 收到同意进入决斗状态和决斗开始的消息
        /// </summary>
        public void ReceiveDuelConsent(ProtoMessage.ResConsentDuelMessage msg)
        {
            // The opponent is whichever side of the message is not the main character. If neither
            // side matches, targetId stays 0 and the duel is still recorded.
            long targetId = 0;
            if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == msg.invitePersonID)
            {
                targetId = msg.byInvitePersonID;
            }
            else if (SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id ==
                     msg.byInvitePersonID)
            {
                targetId = msg.invitePersonID;
            }
            
            duelUUId = msg.duelID;
            currentDuelTarget = targetId;
            IsInDuelState = true;
            var c = CharacterManager.instance.GetCharacter(targetId);
            if (c != null)
            {
                c.PlayHUD(HUDShowMode.NoChange);
                SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Character_Hurt_Play, targetId);
            }

            //决斗开始和等待时间起始时，获取双方位置的中点位置，用来判断决斗活动超出活动区域的问题
            if (c != null)
            {
                // A factor of 0.5 gives the midpoint: with the player at (0,0,0) and the opponent
                // at (10,0,20), the centre is (5,0,10). Without the opponent, the player's own
                // position is used.
                duelStartPos = Vector3.Lerp(c.transform.position, SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 0.5f);
            }
            else
            {
                duelStartPos = SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;
            }

            duelStartTime = Time.time;
        }

        /// <summary>
        /// 检测当前是否在决斗活动范围内
        /// </summary>
        public void CheckIfIsOutSideArea()
        {
            // Outside 35 units the timer grows, and at 5 seconds the duel ends locally and an end
            // request is sent. Until then, mode 2 reports whole seconds left: 0.3 gives
            // (int)4.699+1 = 5, and 4.2 gives 1. Back inside, mode 1 reports the duel countdown
            // and the timer resets.
            if (Vector3.Distance(SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, duelStartPos) > 35f)
            {
                deltaPKOutRange += Time.deltaTime;
                if (deltaPKOutRange >= 5f)
                {
                    //超时退出决斗
                    IsInDuelState = false;
                    RequestDuelOver();
                }
                else
                {
                    SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Show_PK_OutRange, 2, (int)(4.999f - deltaPKOutRange) + 1);
                }
            }
            else
            {
                SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Show_PK_OutRange, 1, (int)(120f - (Time.time - duelStartTime)));
                deltaPKOutRange = 0;
            }
        }

        /// <summary>
        /// 收到pk值改变的消息
        /// </summary>
        public void ReceivePkValueChanged(int v)
        {
            // Resetting the refresh time makes GetPKValueTimeRemain count from this update.
            pkValue = v;
            pkValueRefreshTime = Time.time;
        }

        /// <summary>
        /// 收到退出决斗状态的消息
        /// </summary>
        public void ReceiveDuelOver(ProtoMessage.ResDuelOverMessage msg)
        {
            // The opponent id is copied before the fields are cleared so that its HUD can still be
            // reset below. Mode 0 is sent to the out-of-range event here, after the modes 1 and 2
            // used during the duel.
            var target = currentDuelTarget;
            IsInDuelState = false;
            currentDuelTarget = 0;
            deltaPKOutRange = 0;
            SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Show_PK_OutRange, 0);
            var c = CharacterManager.instance.GetCharacter(target);
            if (c != null)
            {
                c.PlayHUD(HUDShowMode.OutBattle);
                SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Character_Duel_Exit, c.mInfoBase.id);
            }

            duelUUId = 0;
        }
    }
}
