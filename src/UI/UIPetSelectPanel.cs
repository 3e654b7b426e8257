/*
 * Lists the player's pets that can be sent on a given pet exploration and records the chosen one.
 * PreShow keeps pets that are not already exploring and whose quality is at least the
 * exploration's required quality. It rebuilds one toggle row per pet and falls back to an empty
 * view when none qualify. Toggling a row stores its pet in selectPetInfo. OnClickButton then
 * assigns that pet to the exploration, raises the list-refresh event and closes.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIPetSelectPanel : UIBase
    {
        public VerticalLayoutGroup verticalLayoutGroup;

        public GameObject verticalItem;

        public GameObject emptyView;

        private PetInfo selectPetInfo;

        /// <summary>
        /// Exploration passed in as _args[0]; OnClickButton uses its exploreId.
        /// </summary>
        private PetExplore petExplore;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // A click on the panel background closes the panel. It then re-sends the click to up
            // to the first three raycast hits other than the one under the pointer, so the press
            // also reaches what lies beneath.
            AddEventTrigger(base.gameObject, EventTriggerType.PointerClick, delegate (BaseEventData args)
            {
                HideSelf();
                PointerEventData pointerEventData = args as PointerEventData;
                List<RaycastResult> list = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerEventData, list);
                GameObject gameObject = pointerEventData.pointerCurrentRaycast.gameObject;
                for (int i = 0; i < list.Count && i < 3; i++)
                {
                    if (gameObject != list[i].gameObject)
                    {
                        ExecuteEvents.Execute<IPointerClickHandler>(list[i].gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
                    }
                }
            });
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            petExplore = (PetExplore)_args[0];
            // Cleared so that, with no qualifying pets, OnClickButton passes null rather than a
            // pet from an earlier showing.
            selectPetInfo = null;
            // The exploration def is looked up by the exploration's star value; its quality is the
            // minimum a pet needs.
            PetexploreDef exploreDef = PetexploreDefManager.Instance.GetDataByID(petExplore.star);
            emptyView.transform.Find("Text").GetComponent<Text>().text = string.Format(Helper.GetLanguage(50010089), PetManager.instance.GetQualityText(exploreDef.m_quality));
            List<PetInfo> petList = PetManager.Instance.GetPetList();
            List<long> explorePetId = PetManager.Instance.GetExplorePetId();
            List<PetInfo> list = new List<PetInfo>();
            // For example, with a required quality of 3, a quality-4 pet is kept, while a
            // quality-2 pet or any pet already exploring is dropped.
            foreach (PetInfo item in petList)
            {
                if (!explorePetId.Contains(item.petId))
                {
                    PetDef petDef = PetDefManager.Instance.GetDataByID(item.modelId);
                    if (petDef.m_quality >= exploreDef.m_quality)
                    {
                        list.Add(item);
                    }
                }
            }
            emptyView.gameObject.SetActive(list.Count == 0);
            verticalLayoutGroup.gameObject.SetActive(list.Count != 0);
            // childCount is read before any new rows are added, and Destroy takes effect at frame
            // end, so this pass removes only the old rows.
            for (int i = 0; i < verticalLayoutGroup.transform.childCount; i++)
            {
                Destroy(verticalLayoutGroup.transform.GetChild(i).gameObject);
            }
            for (int j = 0; j < list.Count; j++)
            {
                GameObject gameObject = Instantiate(verticalItem);
                PetInfo petInfo = list[j];
                Helper.AddChild(verticalLayoutGroup.transform, gameObject.transform);
                gameObject.gameObject.SetActive(true);
                Image imageQuality = gameObject.transform.Find("ImageQuality").GetComponent<Image>();
                Image imageIcon = gameObject.transform.Find("ImageQuality/ImageIcon").GetComponent<Image>();
                Text name = gameObject.transform.Find("TextName").GetComponent<Text>();
                Text compoent = gameObject.transform.Find("TextFight/TextFightValue").GetComponent<Text>();
                Image imageQualityText = gameObject.transform.Find("ImageQualityText").GetComponent<Image>();
                PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(PetManager.instance.GetImageQualityText(petDef.m_quality), delegate (Sprite _sprite)
                {
                    imageQualityText.sprite = _sprite;
                });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(petDef.m_quality), delegate (Sprite _sprite)
                {
                    imageQuality.sprite = _sprite;
                });
                name.text = petInfo.name;
                name.color = ItemBagPack.GetItemQualityColor(petDef.m_quality);
                compoent.text = PetManager.Instance.GetPetAttrTypeValue(petInfo.petId, AttributeType.FIGHT).ToString();
                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(petInfo.modelId);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
                {
                    imageIcon.sprite = _sprite;
                });
                // The listener is attached before the first row is switched on, so setting isOn
                // fires it and selectPetInfo starts as the first listed pet.
                gameObject.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
                {
                    if (value)
                    {
                        selectPetInfo = petInfo;
                    }
                });
                if (j == 0)
                {
                    gameObject.GetComponent<Toggle>().isOn = true;
                }
            }
        }

        public void OnClickButton()
        {
            // selectPetInfo is the last toggled pet, or null when the list was empty.
            PetManager.Instance.SetPetExplorePetId(petExplore.exploreId, selectPetInfo);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Explore_List);
            HideSelf();
        }

        public void OnClickGetPet()
        {
            // Opens the pet panel with argument 3 and closes this selector.
            UIManager.Instance.ShowUI("ui_pet_panel", 3);
            HideSelf();
        }
    }
}
