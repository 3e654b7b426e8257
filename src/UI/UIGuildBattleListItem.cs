/*
 * Displays one rival guild in the declare-war list and lets the player declare war on it.
 * UpdateItem stores the guild id, the guild name and the kill and people limits passed in. The
 * later confirm dialog and declare request therefore use the values that were current when the row
 * was filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIGuildBattleListItem : MonoBehaviour
    {
        [HideInInspector]
        private long guildId;
        public Image iconGuild;
        public Text textGuildName;
        public Text textGuildLevel;
        public Text textMemberNumber;
        public Text textLeaderName;
        public Text textLeaderLevel;
        public Text textMyGuildName;

        public Image iconVip;

        public GameObject btnDeclare;

        private int killLimit = 10;
        private int peopleLimit = 10;

        string name = string.Empty;
        /// <summary>
        /// Always returns true. The declare button is reactivated and the own-guild label cleared
        /// on every refresh, because rows are reused and may still show an earlier declaration.
        /// </summary>
        public bool UpdateItem(GuildEntity entity, int kill, int people)
        {
            this.killLimit = kill;
            this.peopleLimit = people;
            guildId = entity.guildEntutyId;
            textGuildName.text = entity.guildName;
            this.name = entity.guildName;
            textGuildLevel.text = entity.guildLevel + Helper.GetLanguage(50020002);
            textMemberNumber.text =
                string.Format("{0}/{1}" + Helper.GetLanguage(50020033), entity.guildPerson.ToString(), entity.guildPersonNumUp.ToString());
            textLeaderName.text = (entity.guildBadgeName).ToString();
            textLeaderLevel.text = string.Format("(Lv.{0})", entity.guildBadgeLevel.ToString());
            btnDeclare.SetActive(true);
            // The VIP icon is only ever disabled here; a leader with VIP level above zero leaves
            // its enabled state unchanged.
            if(entity.guildBadgeVipLevel <= 0)
            {
                iconVip.enabled = false;
            }
            textMyGuildName.text = string.Empty;
            return true;
        }

        /// <summary>
        /// The confirm text gets the guild name, then the people limit, then the kill limit. Only
        /// on confirm is the request sent. The button is then hidden and the own guild's name shown
        /// on the row without waiting for a server response.
        /// </summary>
        public void OnClickDeclare()
        {
            string str = string.Format(Helper.GetLanguage(50010206),
                this.name, peopleLimit, killLimit);
            UITipsPanel.DoSimple(str, true, (state) =>
            {
                BattleManager.instance.ReqDeclareGuild(guildId, killLimit, peopleLimit);
                btnDeclare.SetActive(false);
                textMyGuildName.text = GuildInfoManager.instance.GetSelfGuildEntity().guildName;
            }, null, false, Helper.GetLanguage(50010200), Helper.GetLanguage(50010205));
            return;
        }
    }
}
