using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// A member row in the group-edit view; isSelect records the toggle state for the caller to
    /// read.
    /// </summary>
    public class UIFriendGroupEditItem : MonoBehaviour
    {
        public Text textLevel;
        public Image iconHead;
        public Text textName;
        public Image iconCareer;

        [HideInInspector]
        public long targetPlayerId;
        [HideInInspector]
        public bool isSelect = false;
        public Toggle toggle;

        /// <summary>
        /// Always returns true. The two sprites load asynchronously, so the icons can appear after
        /// this returns.
        /// </summary>
        public bool UpdateItem(ProtoMessage.Friends item)
        {
            targetPlayerId = item.playerId;
            textLevel.text = item.level.ToString();
            textName.text = item.userNickName;

            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)item.job), (Sprite sprite) =>
            {
                this.iconCareer.sprite = sprite;
            });
            // This row always shows the portrait for career and sex and never loads a custom head
            // image.
            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)item.job,(ProtoMessage.Sex_Type)item.sex), (Sprite sprite) =>
            {
                this.iconHead.sprite = sprite;
            });
            return true;
        }

        public void SetState(bool state)
        {
            isSelect = state;
        }
    }
}
