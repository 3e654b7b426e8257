/*
 * Renders one milestone row of the wheel's tips panel. The claim button's state follows the
 * detail's status, the title is filled from item_title with the milestone threshold, and the
 * reward grid is rebuilt from the reward string. Each reward entry is "profession,modelId,count",
 * and only entries for profession 0 or the player's career get a cell cloned from the gridItem
 * template. The claim button sends the detail's modelID to VipManager.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class ItemInfoType4TipsItem : MonoBehaviour
    {
        public Text textTitle;
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItem;
        public Button buttonGet;
        public Image imageLingqu;
        
        public void UpdateUI(OperateActivityDetail detail)
        {
            // Status 1 shows the button disabled, 2 shows it enabled, and 3 replaces it with
            // imageLingqu. Any other value leaves the previous state.
            switch (detail.status)
            {
                case 1:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.interactable = false;
                    imageLingqu.gameObject.SetActive(false);
                    break;
                case 2:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.interactable = true;
                    imageLingqu.gameObject.SetActive(false);
                    break;
                case 3:
                    buttonGet.gameObject.SetActive(false);
                    imageLingqu.gameObject.SetActive(true);
                    break;
            }

            // Listeners are cleared before adding, so calling UpdateUI again on this row keeps a
            // single claim request.
            buttonGet.onClick.RemoveAllListeners();
            buttonGet.onClick.AddListener(() =>
            {
                VipManager.Instance.ReqOperateActivityPackage(detail.modelID);
            });

            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and every old cell is removed; the cells added below are not affected.
            for (int i = 0; i < gridLayoutGroup.transform.childCount; i++)
            {
                Destroy(gridLayoutGroup.transform.GetChild(i).gameObject);
            }

            var operateActivityDetail = detail;
            // The second comma field of other fills the title placeholder; for example, other
            // "x,300" puts 300 into {0}.
            textTitle.text = string.Format(operateActivityDetail.item_title,
                operateActivityDetail.other.Split(',')[1]);

            string[] awardInfoParams = operateActivityDetail.reward.Split(';');

            var professionalType = (int) MainCharacterBase.Instance.mInfo.m_career;
            for (int i = 0; i < awardInfoParams.Length; i++)
            {
                var str = awardInfoParams[i];
                var strs = str.Split(',');
                int.TryParse(strs[0], out var profession);
                int.TryParse(strs[1], out var modelId);
                // Profession 0 means the reward is for every career.
                if (profession != 0 && profession != professionalType)
                {
                    continue;
                }
                
                // Clones are activated explicitly, so the template's own active state does not
                // matter.
                GameObject item = Instantiate(gridItem);
                item.transform.SetParent(gridLayoutGroup.transform);
                // Scale is reset after reparenting, since SetParent keeps world scale by default.
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                var goodsDef = GoodsDefManager.Instance.GetDataByID(modelId);
                var imageQuality = item.GetComponent<Image>();
                
                // Each cell is new, so adding a listener here cannot stack.
                imageQuality.GetComponent<Button>().onClick.AddListener(() =>
                {
                    UIItemSimpleTips.Show(modelId);
                });

                var imageIcon = item.transform.Find("ImageIcon").GetComponent<Image>();
                var imageMask = item.transform.Find("ImageMask").GetComponent<Image>();
                var textCount = item.transform.Find("Text").GetComponent<Text>();
                var imageNum = item.transform.Find("ImageBGNum").gameObject;
                ResourceManager.Instance.LoadSpriteAsset(
                    ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                    _sprite => { imageQuality.sprite = _sprite; });
                ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon,
                    _sprite => { imageIcon.sprite = _sprite; });
                // The count is compared as text: "0" and "1" hide the number badge, and other
                // values go through Helper.FormatCopper.
                if (strs[2] == "1" || strs[2] == "0")
                {
                    textCount.text = string.Empty;
                    imageNum.SetActive(false);
                }
                else
                {
                    textCount.text = Helper.FormatCopper(strs[2]);
                    imageNum.SetActive(true);
                }
                
                // Every reward shows its mask only while the row is claimable (status 2).
                imageMask.gameObject.SetActive(detail.status == 2);
            }
        }
    }
}
