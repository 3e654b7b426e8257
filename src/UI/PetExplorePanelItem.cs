/*
 * Shows one pet exploration slot and wires its buttons to PetManager requests. UpdateUI must run
 * first: it stores the PetExplore and the PetexploreDef picked by its star value, and CountdownUI
 * later reads both to tick the remaining time. UpdateUI hides every status widget, then turns back
 * on the ones for the current Explore_Status. It also clears and re-adds the click handlers each
 * time, so a reused item never stacks handlers. The reward preview comes from the def's
 * m_reward_random string.
 */
using Game;
using Google.Protobuf.Collections;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class PetExplorePanelItem : MonoBehaviour
    {
        public Button buttonPet;
        public Image imagePetIcon;
        public Image imagePetAdd;
        public HorizontalLayoutGroup starGroup;
        public Text textCondition;
        public Image imageProgress;
        public Text textNeedTime;
        public Button buttonStart;
        public Button buttonGet;
        public Text textExploring;
        public Image imageGoodsQuality;
        public Image imageGoodsIcon;


        [System.NonSerialized]
        public PetExplore _petExplore;
        [System.NonSerialized]
        public PetexploreDef petexploreDef;

        public void UpdateUI(PetExplore petExplor)
        {
            GoodsDef goodsDef;
            _petExplore = petExplor;
            // A petId of 0 means no pet is assigned, so the icon is hidden and nothing is loaded.
            if (petExplor.petId == 0)
            {
                imagePetIcon.gameObject.SetActive(false);
            }
            else
            {
                imagePetIcon.gameObject.SetActive(true);
                PetDef petDef = PetDefManager.Instance.GetDataByID(petExplor.petModelId);
                ResourceManager.Instance.LoadSpriteAsset(petDef.m_iconName, (_sprite) =>
                {
                    imagePetIcon.sprite = _sprite;
                });

            }
            Toggle[] toggles = starGroup.GetComponentsInChildren<Toggle>();
            // Star toggles light up from the left, one per star. For example, star = 3 turns on
            // toggles 0, 1 and 2, and turns the rest off.
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = i < petExplor.star;
            }
            textCondition.text = Helper.GetLanguage(petExplor.languageId);

            imagePetAdd.gameObject.SetActive(false);
            buttonStart.gameObject.SetActive(false);
            buttonGet.gameObject.SetActive(false);
            textExploring.gameObject.SetActive(false);

            // The item is refilled many times, so old listeners are removed before new ones are
            // added. Without this, one click would send several requests.
            buttonPet.onClick.RemoveAllListeners();
            buttonStart.onClick.RemoveAllListeners();
            buttonStart.onClick.AddListener(() =>
            {
                // The lambda reads petExplor.petId when the button is clicked, not when it is
                // bound. A pet picked after UpdateUI ran is therefore seen.
                if (petExplor.petId == 0)
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010412));
                    return;
                }
                BaseManager<PetManager>.Instance.RequestPetStartExplore(petExplor.exploreId, petExplor.petId);
            });
            buttonGet.onClick.RemoveAllListeners();
            buttonGet.onClick.AddListener(() =>
            {
                BaseManager<PetManager>.Instance.RequestPetExploreReceivePrize(petExplor.exploreId);
            });
            // The exploration def is looked up by star, not by exploreId. Its m_time is in
            // seconds, while surplusTime is in milliseconds.
            petexploreDef = PetexploreDefManager.Instance.GetDataByID(petExplor.star);
            switch ((Explore_Status)petExplor.status)
            {
                case Explore_Status.Cloes:
                    imagePetAdd.gameObject.SetActive(true);
                    buttonStart.gameObject.SetActive(true);

                    // This handler is only added in the Cloes state, so in other states the pet
                    // button does nothing. An empty slot opens the pet picker. A filled slot
                    // clears its pet and raises Pet_Explore_List so the list redraws.
                    buttonPet.onClick.AddListener(() =>
                    {
                        if (petExplor.petId == 0)
                        {
                            UIManager.Instance.ShowUI("ui_pet_select_panel", petExplor);
                        }
                        else
                        {
                            BaseManager<PetManager>.Instance.SetPetExplorePetId(petExplor.exploreId, null);
                            GameEventManager.Instance.OnEvent(GameEventEnum.Pet_Explore_List);
                        }

                    });
                    textNeedTime.text = TimeHelper.SecondToHour2(petexploreDef.m_time);
                    imageProgress.fillAmount = 0;
                    break;
                case Explore_Status.Step:
                    textNeedTime.text = TimeHelper.SecondToHour2(petExplor.surplusTime / 1000f);
                    // Progress is the fraction of time already spent. For example, with m_time =
                    // 3600 and surplusTime = 900000 ms, the fill is 1 - 900000/3600000 = 0.75.
                    imageProgress.fillAmount = 1 - (petExplor.surplusTime * 1f / (petexploreDef.m_time * 1000));
                    textExploring.gameObject.SetActive(true);
                    break;
                case Explore_Status.Over:
                    textNeedTime.text = Helper.GetLanguage(50010159);
                    imageProgress.fillAmount = 1;
                    buttonGet.gameObject.SetActive(true);
                    break;
            }
            // The reward string is parsed into a GoodsDef and a count. Only the def is used here,
            // for the quality frame, the icon and the tips panel.
            Helper.AwardStringToItemAndNum(petexploreDef.m_reward_random, out goodsDef, out var goodsNum);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (_sprite) =>
            {
                imageGoodsQuality.sprite = _sprite;
            });
            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, (_sprite) =>
            {
                imageGoodsIcon.sprite = _sprite;
            });
            // The click handler sits on the Button of the quality frame, and opens the item tips
            // for the reward's goods id.
            imageGoodsQuality.GetComponent<Button>().onClick.RemoveAllListeners();
            imageGoodsQuality.GetComponent<Button>().onClick.AddListener(()=> 
            {
                UIManager.Instance.ShowUI("ui_item_box_tips_panel", goodsDef.m_id);
            } );
        }

        /// <summary>
        /// Takes 1000 ms off per call, so it tracks real time only when called once per second. The
        /// time is clamped at 0, which leaves the text at zero and the fill at exactly 1, and never
        /// goes past them.
        /// </summary>
        public void CountdownUI()
        {
            _petExplore.surplusTime-=1000;
            if (_petExplore.surplusTime <= 0)
            {
                _petExplore.surplusTime = 0;              
            }
            textNeedTime.text = TimeHelper.SecondToHour2(_petExplore.surplusTime/1000f);
            imageProgress.fillAmount = 1 - (_petExplore.surplusTime * 1f / (petexploreDef.m_time * 1000));
        }
    }
}
