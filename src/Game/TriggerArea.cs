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
            this.info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        }
        /// <summary>
        /// Any collider entering sets the area, and leaving any trigger resets it to the common
        /// area, so overlapping triggers share one value.
        /// </summary>
        private void OnTriggerEnter(Collider col)
        {
            // Compares the main character's team with this zone's team to decide whether this
            // counts as the home area.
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
            BattleManager.instance.curFlagArea = Trigger_Flag_Area.Common_Area;
        }

        public void Delete()
        {
            Destroy(this.gameObject);
        }
    }
}
