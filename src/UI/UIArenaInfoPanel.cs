/*
 * Shows the in-battle arena HUD with a countdown and the name, level, head icon and HP of the main
 * character and of one opponent. OnShow reads the end-time counter and battle definition from
 * BattleManager, then fills both sides once. LateUpdate refreshes both HP readouts and the
 * remaining-time text every frame. LateUpdate reuses the counter that OnShow stored in endCounter,
 * so OnShow must run first.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

namespace UI
{
    public class UIArenaInfoPanel : UIBase
    {
        //******************通用部分*********************//
        #region 通用部分
        [Header("通用部分")]
        [SerializeField]
        private GameObject countDownPanel;
        [SerializeField]
        private GameObject _1v1Panel;
        [SerializeField]
        private GameObject _3v3Panel;
        #endregion
        //******************1V1*********************//
        #region 1v1

        [Header("1v1")]

        //时间
        [SerializeField]
        private Text text1v1Time;
        //自己
        [SerializeField]
        private Text textPlayerName;
        [SerializeField]
        private Text textPlayerBlood;
        [SerializeField]
        private Text textPlayerLevel;
        [SerializeField]
        private Image iconPlayer;
        [SerializeField]
        private Image iconPlayerProgress;
        //敌人
        [SerializeField]
        private Text textFighterName;
        [SerializeField]
        private Text textFighterBlood;
        [SerializeField]
        private Text textFighterLevel;
        [SerializeField]
        private Image iconFighter;
        [SerializeField]
        private Image iconFighterProgress;
        #endregion
        //******************3v3*********************//
        #region 3v3
        [Header("3v3")]
        //时间
        [SerializeField]
        private Text text3v3Time;
        #endregion
        //***********************************//
        private ServerUnixTimeCounter endCounter;
        /// <summary>
        /// Battle definition read from BattleManager in OnShow; when it is null, OnShow fills
        /// nothing.
        /// </summary>
        private BattleDef def;
        private int startReliveTime;
        /// <summary>
        /// Copy of def.m_type, compared against the BattleType values.
        /// </summary>
        private int type;
        /// <summary>
        /// Elapsed battle time, computed in OnShow as total time minus remaining time.
        /// </summary>
        private int pastTime;
        private bool m_bOpen = true;
        public override void OnLoaded()
        {
            base.OnLoaded();
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The counter is stored before the null check on def, so LateUpdate has a counter to
            // read even when OnShow returns early.
            endCounter = BattleManager.instance.EndTime;
            // pastTime is only recomputed below, so this logs the value from the previous show, or
            // 0 the first time.
            Debug.Log("战场已过时间：" + pastTime);
            def = BattleManager.instance.battleDef;
            // With no battle definition, none of the name, level, icon or HP fields are written.
            if (def == null)
            {
                return;
            }
            type = def.m_type;
            if (type == (int)BattleType.Single_Arena)//1v1
            {
                // For a total time of 180 with 150 remaining, pastTime is 30.
                pastTime= BattleManager.instance.GetTotalTime() - endCounter.GetRemainTime();
                Debug.Log("3v3战已开启时间：" + pastTime);
                // Once the start counter has reached zero or less, all light walls are removed
                // through TriggerManager.
                if (BattleManager.instance.StartTime.GetStartTime()<=0)
                {
                    TriggerManager.instance.DeleteAllLightWall();
                }
            }
            else if (type == (int)BattleType.Muti_Arena)//3v3
            {
               
            }
            //显示
            ShowPlayerInfo();
            ShowFighterInfo();
        }

        

        public override void OnHide(UIBase _next_ui)
        {
        }


        #region 1v1
        /// <summary>
        /// The head sprite loads asynchronously and is assigned in the callback, while the text
        /// fields are set at once. The fill is HP over MaxHP as a float, so 750 of 1000 gives 0.75.
        /// </summary>
        private void ShowPlayerInfo()
        {
            var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(info.m_career, info.m_sex), (sprite) =>
            {

                iconPlayer.sprite = sprite;
            }, true);
            textPlayerName.text = info.Name;
            textPlayerLevel.text = info.Level.ToString();
            textPlayerBlood.text = info.HP + "/" + info.MaxHP;
            iconPlayerProgress.fillAmount = (float)info.HP / info.MaxHP;
        }
        /// <summary>
        /// Per-frame version of the HP part of ShowPlayerInfo, leaving the icon, name and level
        /// alone.
        /// </summary>
        private void UpdatePlayerBlood()
        {
            var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            textPlayerBlood.text = info.HP + "/" + info.MaxHP;
            iconPlayerProgress.fillAmount = (float)info.HP / info.MaxHP;
        }
        /// <summary>
        /// Fills the opponent side only when CharacterManager reports exactly one player. Any other
        /// count leaves the opponent fields as they were.
        /// </summary>
        private void ShowFighterInfo()
        {
            var fighterList = CharacterManager.Instance.GetPlayers();
            if (fighterList.Count == 1)
            {
                SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(fighterList[0].m_info.Career, fighterList[0].m_info.Sex), (sprite) =>
                {

                    iconFighter.sprite = sprite;
                }, true);
                textFighterName.text = fighterList[0].m_info.Name;
                textFighterLevel.text = fighterList[0].m_info.Level.ToString();
                textFighterBlood.text = fighterList[0].m_info.HP + "/" + fighterList[0].m_info.MaxHP;
                iconFighterProgress.fillAmount = (float)fighterList[0].m_info.HP / fighterList[0].m_info.MaxHP;
            }

        }


        /// <summary>
        /// Uses the same exactly-one-player rule as ShowFighterInfo, refreshing only the HP text
        /// and fill.
        /// </summary>
        private void UpdateFighterBlood()
        {
            var fighterList = CharacterManager.Instance.GetPlayers();
            if (fighterList.Count == 1)
            {
                textFighterBlood.text = fighterList[0].m_info.HP + "/" + fighterList[0].m_info.MaxHP;
                iconFighterProgress.fillAmount = (float)fighterList[0].m_info.HP / fighterList[0].m_info.MaxHP;
            }
        }

        #endregion
        /// <summary>
        /// Runs every frame while the panel is active. A negative remaining time clears the label
        /// instead of showing a countdown. Only text1v1Time is written here.
        /// </summary>
        private void LateUpdate()
        {
            UpdatePlayerBlood();
            UpdateFighterBlood();
            if (endCounter.GetRemainTime() >= 0)
            {
                text1v1Time.text = endCounter.GetRemainTimeString();
            }
            else
            {
                text1v1Time.text = string.Empty;
            }
        }
    }
}
