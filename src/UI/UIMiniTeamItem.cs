/*
 * Drives one slot of the compact team list, shown either as a closed slot or as a member entry.
 * Empty switches between the closed look, where only the clickable mask shows, and the open look
 * with career, name, level, leader mark and HP bar; the member values are filled in through the
 * public fields. Clicking the mask opens the player select panel for curPlayerId.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using ProtoMessage;
using Util;
using UnityEngine.EventSystems;

namespace UI
{
    [ExecuteInEditMode]
    public class UIMiniTeamItem : MonoBehaviour
    {
        public Toggle toggle;
        public GameObject anchorParent;
        public Image imageHpCore;
        public Image imageCareer;
        public Text textLevel;
        public Text textName;
        public Image imageTeamLeader;
        public Image imageMask;

        [HideInInspector]public long curPlayerId;
        [HideInInspector]public Career_Type career;
        [HideInInspector]public Sex_Type sex;

        public bool isClose = false;

        public GameObject disconnect;
        public GameObject mercenary;

        private void Awake()
        {
            UIBase.AddEventTrigger(imageMask.gameObject, EventTriggerType.PointerClick, (BaseEventData data) =>
            {
                // A zero id marks a slot with no player, which Empty sets when closing, so the
                // click is ignored.
                if (curPlayerId == 0)
                {
                    return;
                }

                PlayerSelectOpenParam parm = new PlayerSelectOpenParam();
                parm.nickName = textName.text;
                parm.headIcon = GameDefine.GetCareerHeadName(career, sex);
                parm.targetId = curPlayerId;
                parm.filterType = GameDefine.INTERACTIVE_FILTER.Team;
                UIManager.Instance.ShowUI("ui_player_select_panel", parm);
                
            });
            // Finds the Mercenary child by name, replacing any value set in the inspector.
            mercenary = UITools.RecursionSearch(transform, "Mercenary").gameObject;

        }

        /// <summary>
        /// With isClose false the reset block is skipped, so the old id, toggle state and
        /// disconnect marker stay as they were.
        /// </summary>
        public void Empty(bool isClose = true)
        {
            this.isClose = isClose;
            if (isClose)
            {
                disconnect.SetActive(false);
                imageMask.enabled = true;
                curPlayerId = 0;
                toggle.isOn = false;
            }
           
            gameObject.SetActive(true);
            imageCareer.gameObject.SetActive(!isClose);
            textName.gameObject.SetActive(!isClose);
            textLevel.gameObject.SetActive(!isClose);
            imageTeamLeader.gameObject.SetActive(!isClose);
            imageHpCore.transform.parent.gameObject.SetActive(!isClose);
            imageMask.gameObject.SetActive(isClose);

            // Empty can run before Awake, for example on an object that was never activated, so
            // the lookup is repeated while the field is still null.
            if(mercenary == null)
            {
                mercenary = UITools.RecursionSearch(transform, "Mercenary").gameObject;
            }
            mercenary.SetActive(false);

        }
    }
}
