/*
 * Runs the team-ready dialog shown before a team enters a map instance. While it is enabled,
 * TeamReadyPanel listens for confirm responses. Each response refreshes up to five member slots
 * from the local team info, marks which members have confirmed, and hides the ready and give-up
 * buttons once the local player is among them. Ready sends a confirm request for the current
 * instance, and close and give-up both send a cancel and hide the panel. TeamReadyNode fills one
 * slot.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util.SingleInstance;
using Util.Audio;
using UIFrameWork;
using Util;
using Util.Network;
using Util.Resources;
using Game;

namespace UI
{
    class TeamReadyNode : MonoBehaviour
    {
        [SerializeField]
        private Image m_head;
        [SerializeField]
        private Text m_lv;
        [SerializeField]
        private Text m_name;
        [SerializeField]
        private Text m_career;
        [SerializeField]
        private Image m_ready;

        /// <summary>
        /// The head icon is chosen from career and sex and loads asynchronously through bps. The
        /// text fields are set at once.
        /// </summary>
        public void SetNode(Career_Type type, Sex_Type sex, string name, int lv, bool ready)
        {
            var iconName = GameDefine.GetCareerHeadName(type, sex);

            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(iconName, bps, true);

            m_career.text = SingleInstance<StringMananger>.instance.GetCareerName(type);
            m_lv.text = lv.ToString();
            m_name.text = name;
            // The ready mark is turned on or off by enabling the image, not by deactivating its
            // object.
            this.m_ready.enabled = ready;
        }

        private void bps(Sprite s)
        {
            m_head.sprite = s;
        }
    }

    public class TeamReadyPanel : UIBase
    {
        /// <summary>
        /// OnMessage indexes slots 0 to 4, so this array needs at least five entries.
        /// </summary>
        [SerializeField] private TeamReadyNode[] m_nodes;

        [SerializeField] private Text m_name;
        [SerializeField] private Text m_tips;
        [SerializeField] private Text m_giveUpButtonText;

        [SerializeField] private Button m_giveUp;
        [SerializeField] private Button m_ready;

        /// <summary>
        /// Subscribing on enable and removing on disable keeps a hidden panel from handling
        /// responses and stops the handler being added twice.
        /// </summary>
        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent<EnterMapInstanceConfirmResponse>(GameEventEnum.MutilPlayerEnterMapMessage, OnMessage);
        }

        private void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent<EnterMapInstanceConfirmResponse>(GameEventEnum.MutilPlayerEnterMapMessage, OnMessage);
        }

        private void OnMessage(EnterMapInstanceConfirmResponse msg) {
            // Team members are read from TeamInfoManager, not from the message. The message only
            // lists the ids that have confirmed.
            var cnt = BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().relationObjects.Count;

            var temp = BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().relationObjects;

            bool isScorllTeam = false;
            
            // There are five slots. Members after the fifth are not shown, and unused slots are
            // hidden.
            for (var i = 0; i < 5; i++)
            {
                if (i < cnt)
                {
                    var data = temp[i];

                    m_nodes[i].gameObject.SetActive(true);
                    // A member shows as ready when its id appears in msg.playerId.
                    m_nodes[i].SetNode((Career_Type)data.job, (Sex_Type)data.sex, data.name, data.level, msg.playerId.Contains(data.id));
                }
                else
                {
                    m_nodes[i].gameObject.SetActive(false);
                }

            }

            // Checks whether the local player has already confirmed.
            foreach (var item in msg.playerId)
            {
                if (item == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    isScorllTeam = true;
                    break;
                }
            }

            // A player who has confirmed loses both buttons and sees tip 419. Anyone else keeps
            // both buttons and sees tip 418.
            if (isScorllTeam)
            {
                m_giveUp.gameObject.SetActive(false);
                m_ready.gameObject.SetActive(false);
                m_tips.text = Helper.GetLanguage(419);
            }
            else
            {
                m_giveUp.gameObject.SetActive(true);
                m_ready.gameObject.SetActive(true);
                m_tips.text = Helper.GetLanguage(418);
            }

        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            m_name.text = BaseManager<MapInstanceData>.instance.m_curDef.m_name;
        }

        public void OnClose()
        {
            EnterMapInstanceCancelRequest msg = new EnterMapInstanceCancelRequest();
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
            HideSelf();
        }

        /// <summary>
        /// The panel stays open after the request is sent. The confirm response event then
        /// refreshes the slots and buttons.
        /// </summary>
        public void OnReady()
        {
            EnterMapInstanceConfirmRequest msg = new EnterMapInstanceConfirmRequest();
            msg.modelID = BaseManager<MapInstanceData>.instance.m_curDef.m_id;
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// Giving up sends the same cancel request and closes the panel.
        /// </summary>
        public void OnGiveUp()
        {
            OnClose();
        }
    }
}
