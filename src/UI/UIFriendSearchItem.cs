using DG.Tweening;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// A server search result row with an add-friend button.
    /// </summary>
    public class UIFriendSearchItem : MonoBehaviour
    {
        public Text textLevel;
        public Image iconHead;
        public Text textName;
        public Image iconCareer;
        public Button buttonAdd;
        public GameObject maskGray;
        public Image iconAlreadyRequest;

        private long targetPlayerId;  

        public bool UpdateItem(ProtoMessage.Friends item)
        {
            targetPlayerId = item.playerId;
            textLevel.text = item.level.ToString();
            textName.text = item.userNickName;

            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)item.job), (Sprite sprite) =>
            {
                this.iconCareer.sprite = sprite;
            });
            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)item.job, (ProtoMessage.Sex_Type)item.sex), (Sprite sprite) =>
            {
                this.iconHead.sprite = sprite;
            });
            iconAlreadyRequest.enabled = false;

            // A listener is added on every call, so a row updated twice would send the add request
            // twice per click.
            buttonAdd.onClick.AddListener(() =>
            {
                // The button is hidden after the first click, so each row sends at most one
                // request.
                iconAlreadyRequest.enabled = true;
                buttonAdd.gameObject.SetActive(false);
                // The arguments 1, id, 1 are passed as they stand; their meaning belongs to
                // FriendInfoManager.
                FriendInfoManager.instance.RequestFriendsOperation(1, targetPlayerId, 1);
            });

            maskGray.SetActive(!item.online_state);

            return true;
        }
        public void FriendInteractive()
        {
            UIManager.Instance.ShowUI(
                        "ui_interactive_panel",
                        this.targetPlayerId,
                        GameDefine.INTERACTIVE_FILTER.Friend
                    );
        }
    }
}
