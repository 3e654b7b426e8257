/*
 * Shows details for the enemy selected in the friend panel and drives three actions on it:
 * exploring its position, pursuing it and clearing hatred. A selection event fills kill counts,
 * name, online state and any stored explore result. An explore reply fills the map position and
 * expiry, and writes them back into FriendInfoManager's enemy contact entries. Update counts down
 * to the expiry each frame and returns to the explore button once it passes. A positive revenge
 * reply moves the main character to the last stored location and closes the friend panel.
 */
using System;
using Game;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIFriendEnemyList : MonoBehaviour
    {
        [SerializeField]
        private GameObject Inquire;
        [SerializeField]
        private GameObject InquireSucess;
        [SerializeField]
        private Text textName;
        [SerializeField]
        private Text textPos;
        [SerializeField]
        private Text textKilled;
        [SerializeField]
        private Text textKill;
        [SerializeField]
        private Text textKilledName;
        [SerializeField]
        private Text textKillName;
        [SerializeField]
        private Text textOnline;
        [SerializeField]
        private GameObject InquireGood;

        [SerializeField]
        private Text textRevengeTip;
        [SerializeField]
        private Text textTime;

        [SerializeField]
        private Image imageGood;

        /// <summary>
        /// mapid and targetPos hold the last known location, which UpdateIsRevenge uses.
        /// </summary>
        int mapid;
        Vector3 targetPos;

        /// <summary>
        /// Id of the enemy the buttons act on; 0 until a selection or explore reply sets it.
        /// </summary>
        int targetPlayerId;
        //查询到的截至时间
        long endTime;

        void Awake()
        {
            // Selection is subscribed here and the object is then deactivated, so selection events
            // update the panel while it is hidden. Explore and revenge replies are handled only
            // while enabled.
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<int, ProtoMessage.Friends>(GameEventEnum.Chat_Private_Target_Select, FriendItemSelect);
            gameObject.SetActive(false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("tianyanling", sprite =>
             {
                 imageGood.sprite = sprite;
             });
        }

        void OnEnable()
        {
            GameEventManager.Instance.AddEvent<ResEnemyExploreMessage>(GameEventEnum.Friend_EnemyExplore, FriendEnemyExploreUpdate);
            GameEventManager.Instance.AddEvent<ResIsRevengeMessage>(GameEventEnum.Update_IsRevenge, UpdateIsRevenge);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent<ResEnemyExploreMessage>(GameEventEnum.Friend_EnemyExplore, FriendEnemyExploreUpdate);
            GameEventManager.Instance.RemoveEvent<ResIsRevengeMessage>(GameEventEnum.Update_IsRevenge, UpdateIsRevenge);
        }

        private void OnDestroy()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<int, Friends>(GameEventEnum.Chat_Private_Target_Select, FriendItemSelect);
        }

        private void Update()
        {
            // Counts down to endTime, which the handlers set from a millisecond value divided by
            // 1000. Once the difference goes negative, including when endTime was never set, the
            // text is cleared and the explore button is shown again each frame.
            if (endTime - TimeHelper.UnixTime() >= 0)
            {
                textTime.text = string.Format(Helper.GetLanguage(50010279), endTime - TimeHelper.UnixTime());
            }
            else
            {
                textTime.text = string.Empty;
                Inquire.SetActive(true);
                InquireSucess.SetActive(false);
            }
        }

        ///查询回调
        private void FriendEnemyExploreUpdate(ResEnemyExploreMessage msg)
        {
            MapDef map = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID((int)msg.mapId);
            if (map != null)
            {
                // The position text is the map name with x and z rounded to one decimal; for
                // example, 12.34 and 5.67 become (12.3,5.7).
                textPos.text = map.m_name + string.Format("({0},{1})", Math.Round(msg.position.x, 1), Math.Round(msg.position.z, 1));
            }
           
            targetPos = Util.Helper.NetV3ToV3(msg.position);
            mapid = (int)msg.mapId;
            targetPlayerId = (int)msg.targetPlayerId;
            // Integer division drops the leftover milliseconds; for example, 90500 becomes 90.
            endTime = msg.enemyExploreTime / 1000;
            if (msg.enemyExploreTime > 0)
            {
                Inquire.SetActive(false);
                InquireSucess.SetActive(true);
            }
            else
            {
                Inquire.SetActive(true);
                InquireSucess.SetActive(false);
            }
            // The revenge tip is replaced only when the target is in an instance; otherwise it
            // keeps its earlier text.
            if (msg.isInstance)
            {
                textRevengeTip.text = Helper.GetLanguage(50010280);
            }

            // The result is copied into every matching cached enemy entry, so reselecting this
            // enemy later shows it without a new request.
            ContactGroupItem enemyItem = FriendInfoManager.Instance.GetEnemyContact();
            foreach (FriendItem item in enemyItem.friendList)
            {
                if (item.targetItem.playerId == targetPlayerId)
                {
                    item.targetItem.position = msg.position;
                    item.targetItem.mapId = msg.mapId;
                    item.targetItem.enemyExploreTime = msg.enemyExploreTime;
                }
            }

        }


        ///选择的外敌回调
        private void FriendItemSelect(int groupid, ProtoMessage.Friends item)
        {
            textKilled.text = item.beKilledNum.ToString();
            textKill.text = item.killNum.ToString();
            // The nickname is wrapped in a rich-text color tag and inserted into both kill lines.
            string highLightColorString = string.Format("<color=#1E44B0FF>{0}</color>", item.userNickName);
            textKilledName.text = string.Format(Helper.GetLanguage(50010281), highLightColorString);
            textKillName.text = string.Format(Helper.GetLanguage(50010282), highLightColorString);
            targetPlayerId = (int)item.playerId;
            this.textName.text = item.userNickName;
            // Online enemies show the explore item control; offline ones show the online-state
            // text instead.
            if (item.online_state)
            {
                InquireGood.SetActive(true);
                textOnline.gameObject.SetActive(false);
            }
            else
            {
                InquireGood.SetActive(false);
                textOnline.gameObject.SetActive(true);
            }
            //结束时间大于0，说明正在探查或者已经探查成功
            if (item.enemyExploreTime > 0)
            {
                // Only a positive explore time brings a stored position and expiry; otherwise
                // mapid, targetPos and endTime keep their earlier values.
                targetPos = Util.Helper.NetV3ToV3(item.position);
                mapid = (int)item.mapId;
                endTime = item.enemyExploreTime / 1000;
                Inquire.SetActive(false);
                InquireSucess.SetActive(true);
                MapDef map= Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID((int)item.mapId);
                if (map != null)
                {
                    textPos.text = map.m_name + string.Format("({0},{1})", Math.Round(item.position.x, 1), Math.Round(item.position.z, 1));
                }
            }
            else
            {
                Inquire.SetActive(true);
                InquireSucess.SetActive(false);
            }
        }

        ///点击探查
        public void OnClickInquire()
        {
            // The request is sent only for a positive id; otherwise a log line is written and
            // nothing else happens.
            if (targetPlayerId > 0)
            {
                FriendInfoManager.Instance.ReqEnemyExplore(targetPlayerId);
            }
            else
            {
                Debug.Log("目标PlayerId错误");
            }
        }

        private void UpdateIsRevenge(ResIsRevengeMessage msg)
        {
            if (msg.status)
            {
                // On a positive reply, the character is sent to mapid and targetPos from the
                // latest explore or selection data, and the friend panel is hidden.
                AI.MainCharacterAIHelper.Instance.MoveToTargetPos(mapid, targetPos, 2f, null, null, false);
                UIFrameWork.UIManager.Instance.HideUI("ui_friend_panel");
            }
        }

        /// 点击追杀
        public void OnClickRevenge()
        {
            FriendInfoManager.Instance.ReqIsRevenge(targetPlayerId);
        }

        /// 点击清楚仇恨值
        public void OnClickClearHatred()
        {
            string str = Helper.GetLanguage(50010283);

            // The hatred-clear request is sent only from the confirmation callback of the cost
            // tip.
            UITipsPanel.DoCostGoodsTip(3000098, str, () =>
            {
                FriendInfoManager.Instance.ReqClearHatred(targetPlayerId);
            });
        }
    }
}
