/*
 * Shows the two guild names of one challenge pairing and records each guild's bracket position in
 * BattleManager.posGuildIDDic.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIGuildBattleInfoItem : MonoBehaviour
    {
        private Text textTeamA;
        private Text textTeamB;
        private bool bInit;

        private void Awake()
        {
            Init();
        }

        /// <summary>
        /// Finds the name texts under Guild_1 and Guild_2 and shows the placeholder text in both
        /// until UpdateItem runs.
        /// </summary>
        public void Init()
        {
            textTeamA = transform.Find("Guild_1/TextName").GetComponent<Text>();
            textTeamB = transform.Find("Guild_2/TextName").GetComponent<Text>();
            textTeamA.text = Util.Helper.GetLanguage(50010203);
            textTeamB.text = Util.Helper.GetLanguage(50010203);
        }

        /// <summary>
        /// An id of 0 or less shows the placeholder. Positions come from sibling order: the third
        /// row has index 2, so it is round 3, guild A gets 5 and guild B gets 6. If an id is
        /// already in the dictionary, it keeps its first position and its name here becomes the
        /// placeholder.
        /// </summary>
        public void UpdateItem(ProtoMessage.ChallengeInfo info)
        {
            textTeamA.text = info.battleAId > 0 ? info.battleAName : Util.Helper.GetLanguage(50010203);
            textTeamB.text = info.battleBId > 0 ? info.battleBName : Util.Helper.GetLanguage(50010203);
            int realRound = transform.GetSiblingIndex() + 1;
            if (!BaseManager<Game.BattleManager>.Instance.posGuildIDDic.ContainsKey(info.battleAId))
            {
                BaseManager<Game.BattleManager>.Instance.posGuildIDDic.Add(info.battleAId, realRound * 2 - 1);
            }
            else
            {
                textTeamA.text = Util.Helper.GetLanguage(50010203);
            }
            if (!BaseManager<Game.BattleManager>.Instance.posGuildIDDic.ContainsKey(info.battleBId))
            {
                BaseManager<Game.BattleManager>.Instance.posGuildIDDic.Add(info.battleBId, realRound * 2);
            }
            else
            {
                textTeamB.text = Util.Helper.GetLanguage(50010203);
            }
        }
    }
}
