/*
 * Displays one guild member in a replacement list; turning its toggle on sends a replace request
 * with the row's operate type and member id. The operate type comes from the panel that fills the
 * row, so the same item serves both lists.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIGuildBattleReplaceItem : MonoBehaviour
    {
        private Text textName;
        private Text textCareer;
        private Text textLevel;
        private Text textFight;
        private Toggle tog;
        private bool bInit = false;
        private long targetPlayerid = 0;

        // operatetype : 1替换上场者,2将玩家放入备战区
        private int operateType = 1;

        private void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textCareer = UITools.RecursionSearch(transform, "TextCareer").GetComponent<Text>();
            textLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            tog = GetComponent<Toggle>();
            // The listener is added inside Init, which the bInit flag limits to the first
            // UpdateItem, so one toggle change sends one request.
            tog.onValueChanged.AddListener((state) =>
            {
                OnToggle();
            });
        }

        public void UpdateItem(GuildMember info, int type)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            // The member id and type are overwritten on each update, so a reused row sends its
            // request for whoever it currently shows.
            targetPlayerid = info.member_id;
            operateType = type;
            textName.text = info.member_name;
            textFight.text = info.member_fight.ToString();
            textCareer.text = StringMananger.instance.GetCareerName((Career_Type)info.member_job);
            textLevel.text = info.member_level.ToString();
        }

        void OnToggle()
        {
            // Turning the toggle off sends nothing.
            if (tog.isOn)
            {
                BattleManager.instance.ReqGuildChallengeReplace(operateType, targetPlayerid);
            }
        }
    }
}
