using DG.Tweening;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// One friend row, shared by groups, recent contacts and local search; a row may be refreshed
    /// in place through UpdateItem.
    /// </summary>
    public class UIFriendListItem : MonoBehaviour
    {
        #region 组件接口
        [HideInInspector]
        public long targetPlayerId;

        public Text textLevel;
        public Image iconHead;
        public Image iconBorder;
        public Text textName;
        public Image iconCareer;
        public Image imageHint;                 // 消息提醒
        public Text textMessageCount;           // 数目统计
        public Text textHatred;                 // 仇恨值统计

        //离线状态显示遮罩
        public GameObject maskGray;

        //师徒关系标识
        public Image imageShifu;
        public Image imageTudi;
        #endregion

        #region 组件属性

        private int grounpID;
        private ProtoMessage.Friends selectItem;
        private int curMessageCount;

        /// <summary>
        /// 搜索条目页签排序权重： 在线数+未读消息数
        /// </summary>
        public int SortWeight
        {
            // Lower sorts first: online before offline, and more unread before fewer. Example:
            // online with 5 unread gives 995; offline with 0 unread gives 11000; no data gives
            // 100000.
            get
            {
                var weight = 0;
                if(selectItem == null)
                {
                    return 100000;
                }

                if (!selectItem.online_state)
                {
                    weight += 10000;
                }
                // This weight stays in order only while the unread count is between 0 and 1000.
                weight += (1000 - curMessageCount);

                return weight;
            }
        }

        #endregion

        public bool UpdateItem(ProtoMessage.Friends item, int messageCount = 0, int grounpid = 0)
        {
            #region 刷新界面

            // targetPlayerId is set first, because callers key and look up rows by it.
            targetPlayerId = item.playerId;
            curMessageCount = messageCount;
            textLevel.text = item.level.ToString();
            textName.text = item.userNickName;

            //显示职业图标
            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)item.job), (Sprite sprite) =>
            {
                this.iconCareer.sprite = sprite;
            });

            //显示头像
            string headUrl = item.headUrl;
            if(string.IsNullOrEmpty(headUrl))
            {
                ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)item.job, (ProtoMessage.Sex_Type)item.sex), (Sprite sprite) =>
                {
                    this.iconHead.sprite = sprite;
                });

            }
            else
            {
                // A custom head image from a link replaces the career portrait; otherwise the
                // portrait comes from career and sex.
                AsyncImageDownload.Instance.SetAsyncImage(headUrl, iconHead);
            }

            //显示头像框
            string boderUrl = item.headFrame;
            if (string.IsNullOrEmpty(boderUrl))
            {
                // An empty headFrame hides the frame object, so a reused row never keeps the
                // previous player's frame.
                iconBorder.gameObject.SetActive(false);
            }
            else
            {
                iconBorder.gameObject.SetActive(true);
                ResourceManager.Instance.LoadSpriteAsset(boderUrl, (Sprite sprite) =>
                {
                    this.iconBorder.sprite = sprite;
                });
            }

            //离线变灰显示
            maskGray.SetActive(!item.online_state);

            imageHint.enabled = (messageCount > 0);
            textMessageCount.enabled = (messageCount > 0);
            textMessageCount.text = messageCount.ToString();

            // Only some row prefabs have a hatred label, so it is optional.
            if(textHatred != null)
            {
                // Visibility follows beKilledNum while the text shows hatred, so the two fields
                // are set separately.
                textHatred.enabled = item.beKilledNum > 0;
                textHatred.text = Helper.GetLanguage(50010284)+item.hatred.ToString();
            }
          
            // 1 shows imageShifu, 2 shows imageTudi, and any other value hides both.
            if(item.relationship == 1)
            {
                imageShifu.gameObject.SetActive(true);
                imageTudi.gameObject.SetActive(false);
            }
            else if(item.relationship == 2)
            {
                imageShifu.gameObject.SetActive(false);
                imageTudi.gameObject.SetActive(true);
            }
            else
            {
                imageShifu.gameObject.SetActive(false);
                imageTudi.gameObject.SetActive(false);
            }

            #endregion
            #region 刷新参数
            
            // Stored last, so SortWeight and OnFriendSelect see this data only once the UI has
            // been filled.
            grounpID = grounpid;
            selectItem = item;

            #endregion

            return true;
        }

        /// <summary>
        /// 刷新阅读状态
        /// </summary>
        /// <param name="messageCount"></param>
        public void UpdateReadState(int messageCount)
        {
            // Same display rule as in UpdateItem, but curMessageCount is not updated, so
            // SortWeight keeps the old count.
            imageHint.enabled = (messageCount > 0);
            textMessageCount.enabled = (messageCount > 0);
            textMessageCount.text = messageCount.ToString();
        }

        public void TestDelete()
        {
            FriendInfoManager.Instance.RequestDeleteOrIngore(3, this.targetPlayerId);
        }

        public void TestIngore()
        {
            FriendInfoManager.Instance.RequestDeleteOrIngore(4, this.targetPlayerId);
        }

        #region 接口响应

        /// <summary>
        /// This needs a Toggle whose group is set. If another toggle in the group is already on,
        /// this row turns itself off so at most one stays selected.
        /// </summary>
        private void OnEnable()
        {
            //若同组中已有其他选中的toggle，则取消当前toggle的选中状态
            Toggle currentToggle = this.GetComponent<Toggle>();
            var toggleCollection = currentToggle.group.ActiveToggles();
            foreach (Toggle toggle in toggleCollection)
            {
                if (currentToggle == toggle)
                {
                    continue;
                }
                if(currentToggle.isOn && toggle.isOn)
                {
                    currentToggle.isOn = false;
                }
            }
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// 选择好友
        /// </summary>
        /// <param name="state"></param>
        public void OnFriendSelect(bool state)
        {
            // Only selection fires the event; deselection is ignored.
            if (state)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<int, ProtoMessage.Friends>(GameEventEnum.Chat_Private_Target_Select, grounpID, selectItem);
            }
        }
        #endregion

        #region UI点击

        //好友个人信息
        public void FriendInteractive()
        {
            UIManager.Instance.ShowUI(
                        "ui_interactive_panel",
                        this.targetPlayerId,
                        GameDefine.INTERACTIVE_FILTER.Friend
                    );
        }

        #endregion

    }
}
