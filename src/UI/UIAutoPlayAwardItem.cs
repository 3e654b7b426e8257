/*
 * One slot for a practice kill reward. UpdateItem reads the PracticeReward, looks up its award
 * config, and shows the item, required kill count and state overlays. getState drives them: 0 is
 * not claimable, 1 claimable, 2 claimed, matching the tip cases in Start. Clicking the slot
 * requests the reward and an info refresh; clicking the mask, active in every state but 1, shows a
 * state tip and the item tip.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [ExecuteInEditMode]
    public class UIAutoPlayAwardItem : MonoBehaviour
    {
        [SerializeField]
        private Image imageQuality = null;
        [SerializeField]
        private Image imageIcon = null;
        [SerializeField]
        private Image imageAlready = null;
        [SerializeField]
        private Image imageMask = null;
        [SerializeField]
        private Image imageLock = null;
        [SerializeField]
        private Text textNeedNumber = null;
        [SerializeField]
        private Text textNumber = null;

        private int targetModelId = 0;    // 目标奖励ID
        /// <summary>
        /// Copy of the last getState, read by the mask click handler.
        /// </summary>
        private int curState = 0;
        private GoodsDef goodsDef = null;

        private void Start()
        {
            GetComponent<Button>().onClick.AddListener(GetAwardCallback);
            // The mask is active whenever the state is not 1, and its button answers clicks in
            // those states with a tip instead of a claim.
            imageMask.GetComponent<Button>().onClick.AddListener(() =>
            {
                // 是否可领取
                switch (curState)
                {
                    // 不可领取
                    case 0:
                        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(2222201));
                        break;
                    // 已领取
                    case 2:
                        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(2222202));
                        break;
                    default:
                        break;
                }

                if (goodsDef != null)
                {
                    UIItemSimpleTips.Show(goodsDef.m_id);
                }
            });
        }

        public void UpdateItem(ProtoMessage.PracticeReward item)
        {
            gameObject.SetActive(true);

            targetModelId = item.modelId;
            curState = item.getState;

            // 道具
            int itemCount;
            PracticerewardDef data = Util.SingleInstance.SingleInstance<PracticerewardDefManager>.instance.GetDataByID(item.modelId);
            // The award string must parse to one goods and count. If it doesn't, sprites, texts
            // and overlays keep their old values and only the red point below is updated.
            if (Util.Helper.AwardStringToItemAndNum(data.m_award, out goodsDef, out itemCount))
            {
                // A count of 1 or less shows no number, while the kill count is always formatted.
                textNumber.text = itemCount > 1 ? Util.Helper.FormatCopper(itemCount) : string.Empty;
                textNeedNumber.text = Util.Helper.FormatCopper(data.m_killMonsterNum);

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(goodsDef.m_icon, (Sprite sprite) =>
                {
                    imageIcon.sprite = sprite;
                });
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (Sprite sprite) =>
                {
                    imageQuality.sprite = sprite;
                });

                // State 0 shows lock and mask, 1 neither, and 2 the mask and claimed mark.
                imageLock.gameObject.SetActive(item.getState == 0);
                imageMask.gameObject.SetActive(item.getState != 1);
                imageAlready.gameObject.SetActive(item.getState == 2);
            }            

            // 红点
            GameObject gameObjTip = transform.Find("RedPoint").gameObject;
            gameObjTip.SetActive(item.getState == 1);
        }

        private void GetAwardCallback()
        {
            // Sends the claim and an info request back to back; this slot does not change its own
            // state here.
            Util.BaseManager<Game.MonsterKillManager>.instance.RequestGetReward(targetModelId);
            Util.BaseManager<Game.MonsterKillManager>.instance.RequestUpdateInfo();
        }
    }
}
