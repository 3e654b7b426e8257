/*
 * Trigger on a team's flag that records in BattleManager.IsSelfA or IsSelfB whether the main
 * character is touching it. On entry, if the character carries a picked flag and TriggerArea has
 * marked the current area as its own side, it requests the Suceess_Back status for this flag's
 * team. Only colliders inside the main character's transform hierarchy count.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;
namespace Game
{
    /// <summary>
    /// 挂在地面旗帜上，给主角旗帜碰撞用，碰撞旗帜就会把旗帜直接带回到家里
    /// </summary>
    public class TriggerFlag : MonoBehaviour {

        // 所属者
        public Team curTeam = Team.TeamA;
        private void Awake()
        {
        }

        private void OnTriggerEnter(Collider col)
        {
            if (!col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform))
            {
                return;
            }
            if(curTeam == Team.TeamA)
            {
                BattleManager.instance.IsSelfA = true;
            }
            else
            {
                BattleManager.instance.IsSelfB = true;
            }

            // Checked only on entry, since OnTriggerStay is empty, so the flag must already be
            // picked when this trigger is touched.
            if(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus == Flag_Status.Flag_Picked  && BattleManager.instance.curFlagArea == Trigger_Flag_Area.Self_Area)
            {
                // 抢旗并且回旗
                BattleManager.instance.ReqFlagStatus((int)curTeam, (int)Flag_Status.Suceess_Back);
            }
        }
        private void OnTriggerStay(Collider col)
        {
          
        }
        private void OnTriggerExit(Collider col)
        {
            if (!col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform))
            {
                return;
            }
            if (curTeam == Team.TeamA)
            {
                BattleManager.instance.IsSelfA = false;
            }
            else
            {
                BattleManager.instance.IsSelfB = false;
            }
        }
    }
}
