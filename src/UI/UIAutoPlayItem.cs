/*
 * Shows one auto-play monster entry with name, map and level, or a greyed-out empty slot that
 * can't be toggled when given null.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 挂机选项条目
    /// </summary>
    public class UIAutoPlayItem : MonoBehaviour
    {
        /// <summary>
        /// 选中切换开关
        /// </summary>
        public Toggle toggle;

        /// <summary>
        /// 怪物名
        /// </summary>
        public Text textName;

        /// <summary>
        /// 位置
        /// </summary>
        public Text textAddress;

        /// <summary>
        /// 等级
        /// </summary>
        public Text textLevel;

        /// <summary>
        /// 怪物图像
        /// </summary>
        public Image imageIcon;

        /// <summary>
        /// 怪物灰度图
        /// </summary>
        public Image imageGray;

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="monsterInfo">怪物信息</param>
        public void UpdateUI(MonsterInfo monsterInfo)
        {
            if (null != monsterInfo)
            {
                toggle.enabled = true;
                imageGray.gameObject.SetActive(false);

                // The monster and map definitions must exist in their tables, since their fields
                // are read directly.
                MonsterDef monsterDef = SingleInstance<MonsterDefManager>.Instance.GetDataByID(monsterInfo.id);
                textName.text = monsterDef.m_name;
                MapDef mapDef = SingleInstance<MapDefManager>.Instance.GetDataByID(monsterInfo.mapId);
                textAddress.text = mapDef.m_name;
                // The level number is followed by a localized suffix; for example, level 30 gives
                // "30" plus that string.
                textLevel.text = monsterDef.m_level + Helper.GetLanguage(50020002);
            }
            else
            {
                // Disabling the Toggle component stops empty slots from being selected, and the
                // grey overlay covers them.
                toggle.enabled = false;
                imageGray.gameObject.SetActive(true);

                textName.text = string.Empty;
                textAddress.text = string.Empty;
                textLevel.text = string.Empty;
            }
        }
    }
}
