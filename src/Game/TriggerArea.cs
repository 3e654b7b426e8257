/*
 * Trigger volume that tells BattleManager which flag area the main character is in. Entering sets
 * curFlagArea to Self_Area when the character's TeamSide equals curTeam and Enemy_Area otherwise,
 * and leaving sets Common_Area. Colliders outside the main character's hierarchy are ignored.
 * TriggerFlag reads curFlagArea to decide whether a carried flag is returned.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// 挂在场地上地方，安全左右旗帜的区域
    /// </summary>
    public class TriggerArea : MonoBehaviour {

        private MainCharacterInfo info;

        // 指定当前旗帜区域属于哪个队伍
        public Team curTeam = Team.TeamA;

        private void Awake()
        {
            // Cached once, so the main character singleton must exist before this component wakes.
            this.info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        }
        /// <summary>
        /// Only the main character entering sets the area, and the main character leaving resets it
        /// to the common area.
        /// </summary>
        private void OnTriggerEnter(Collider col)
        {
            if (!col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform))
                return;
            if(info.TeamSide == (int)curTeam)
            {
                BattleManager.instance.curFlagArea = Trigger_Flag_Area.Self_Area;
            }
            else
            {
                BattleManager.instance.curFlagArea = Trigger_Flag_Area.Enemy_Area;
            }
        }
        private void OnTriggerStay(Collider col)
        {
        }
        private void OnTriggerExit(Collider col)
        {
            if (!col.transform.IsChildOf(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform))
                return;
            BattleManager.instance.curFlagArea = Trigger_Flag_Area.Common_Area;
        }

        public void Delete()
        {
            Destroy(this.gameObject);
        }
    }
}
