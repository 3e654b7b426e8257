/*
 * Name and health plate for a monster. The name shows the monster's name and level, colored by the
 * level gap to the player, and a selection marker follows FilterBySelect. ShowByMode switches the
 * panels and the battle flag, and OnUpdate only eases the bar toward the fraction set by
 * OnUpdateBlood while inBattle is set.
 */
using UnityEngine;
using UIFrameWork;
using Util.SingleInstance;

namespace Game
{
    public class HUDMonster : HUDBase
    {
        [SerializeField]
        private Transform core;
        [SerializeField]
        private GameObject idlePanel;
        [SerializeField]
        private GameObject battlePanel;
        [SerializeField]
        private TextMesh[] nameMeshs;
        [HideInInspector]
        public string playerName;
        [HideInInspector]
        public long ownId;
        [HideInInspector]
        public int level;
        private float deltaTime;
        private bool inBattle;

        private Transform anchorSelect;

        public float duration = 10;
        public float percentSpeed = 2;

        private float targetPercent = 1;
        private float curPercent = 1;

        private void Awake()
        {
            for (int i = 0; i < nameMeshs.Length; ++i)
            {
                SetColor(nameMeshs[i], GameDefine.COLOR_HUDMONSTER_L1);
            }

            // The marker child is found once by name here; FilterBySelect depends on it.
            anchorSelect = transform.Find("AnchorSelect");
        }

        public void ShowByMode(HUDShowMode mode)
        {
            switch (mode)
            {
                // Entering battle shows the bar and lets OnUpdate animate it.
                case HUDShowMode.EnterBattle:
                    deltaTime = 0;
                    inBattle = true;
                    battlePanel.SetActive(true);
                    idlePanel.SetActive(false);
                    break;
                // Leaving battle hides both panels.
                case HUDShowMode.OutBattle:
                    deltaTime = 0;
                    inBattle = false;
                    battlePanel.SetActive(false);
                    idlePanel.SetActive(false);
                    break;
                // Selecting shows the bar without setting inBattle, so the bar is drawn but not
                // animated.
                case HUDShowMode.Select:
                    battlePanel.SetActive(true);
                    idlePanel.SetActive(false);
                    break;
                case HUDShowMode.UnSelect:
                    {
                        // Unselecting hides the panels only outside battle, so a monster that is
                        // fighting keeps its bar.
                        if (!inBattle)
                        {
                            battlePanel.SetActive(false);
                            idlePanel.SetActive(false);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The marker is shown when the selected id is this monster's own id and hidden for any
        /// other id.
        /// </summary>
        public void FilterBySelect(long id)
        {
            if (id != ownId)
            {
                anchorSelect.gameObject.SetActive(false);
            }
            else
            {
                anchorSelect.gameObject.SetActive(true);
            }
        }

        protected override void OnUpdateBlood(int curHp, int maxHp, bool immediately)
        {
            base.OnUpdateBlood(curHp, maxHp, immediately);

            // maxHp is at least 1 because of UpdateBlood. The name color is recomputed against the
            // player's current level.
            targetPercent = ((float)curHp) / maxHp;
            if (immediately)
            {
                curPercent = ((float)curHp) / maxHp;
            }

            deltaTime = 0;

            UpdateColor();
        }

        protected override void OnInit()
        {
            base.OnInit();

            for (int i = 0; i < nameMeshs.Length; ++i)
            {
                // For example, playerName "Wolf" with level 12 gives "WolfLv.12".
                nameMeshs[i].text = string.Format("{0}Lv.{1}", playerName, level.ToString());
            }

            UpdateColor();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (inBattle)
            {
                // A drop drains at percentSpeed per second down to the target; a rise jumps there
                // at once.
                if (curPercent > targetPercent)
                {
                    curPercent = Mathf.Clamp(curPercent - percentSpeed * Time.deltaTime, targetPercent, 1);
                }
                else
                {
                    curPercent = Mathf.Clamp01(targetPercent);
                }
                core.localScale = new Vector3(curPercent, 1, 1);
            }
            else
            {

            }
        }

        private void UpdateColor()
        {
            int mainCharacterLevel = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            // Bands of monster level minus player level: 7 or more gives L4, 4 to 6 gives L3, -2
            // to 3 gives L2, and -3 or less gives L1. Every integer falls in one band; for
            // example, 30 against 25 is 5, which gives L3.
            int diffLevel = level - mainCharacterLevel;
            Color[] colors = null;
            if (diffLevel >= 7)
            {
                colors = GameDefine.COLOR_HUDMONSTER_L4;
            } 
            else if(diffLevel >= 4 && diffLevel <= 6)
            {
                colors = GameDefine.COLOR_HUDMONSTER_L3;
            }
            else if (diffLevel >= -2 && diffLevel <= 3)
            {
                colors = GameDefine.COLOR_HUDMONSTER_L2;
            }
            else if (diffLevel <= -3)
            {
                colors = GameDefine.COLOR_HUDMONSTER_L1;
            }

            for (int i = 0; i < nameMeshs.Length; ++i)
            {
                SetColor(nameMeshs[i], colors);
            }
        }
    }
}
