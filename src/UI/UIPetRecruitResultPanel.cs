/*
 * Shows the outcome of a pet recruit draw and offers buttons for drawing again. PreShow takes the
 * prize list and draw type. It either shows a single pet model, when the only prize is a pet, or
 * fills a grid with one goods item per prize. It then decides which recruit buttons are visible.
 * The pet model is owned by this panel from UpdateUIOne until OnHide or the next single-pet result
 * returns it through PetAPI.RecoverPet.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIPetRecruitResultPanel : UIBase
    {
        public GameObject resultOne;

        public GameObject resultMore;

        public GameObject modelPos;

        public GridLayoutGroup moreGridLayout;

        public GoodsInfoItem gridItem;

        public GameObject buttons;

        /// <summary>
        /// Pet model currently shown in the single-result view, or null; it must go back through
        /// RecoverPet before being replaced or dropped.
        /// </summary>
        private GameObject petModel;

        private List<RecruitPrize> list;

        /// <summary>
        /// Recruit buttons under the buttons object, inactive ones included. PreShow addresses them
        /// by index 0 to 3.
        /// </summary>
        private UIRecruitItem[] _uiRecruitItems;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // Passing true includes inactive buttons, so the indexes stay fixed however PreShow
            // toggled them last time.
            _uiRecruitItems = buttons.GetComponentsInChildren<UIRecruitItem>(true);
            // The config value is ';'-separated, and each entry's text is the part between '|' and
            // '@'. For example, "a|b@c;d|e@f" gives "b" for button 0 and "e" for button 1.
            string[] array = GlobalDefManager.Instance.GetDataByID(67).m_value.Split(';');
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i].Split('|')[1].Split('@')[0];
                _uiRecruitItems[i].UpdateUI(text);
            }
        }

        public void OnClickRecruit(int type)
        {
            // The result panel hides first; the recruit panel is shown only if it is not already
            // open, and then the click event is raised with the draw type.
            HideSelf();
            if (!UIManager.Instance.IsShowPanel("ui_pet_recruit_panel"))
            {
                UIManager.Instance.ShowUI("ui_pet_recruit_panel");
            }
            GameEventManager.Instance.OnEvent(GameEventEnum.Pet_Recruit_OnClick, type);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // Returns the model so it does not stay parented under modelPos after the panel
            // closes.
            if (petModel != null)
            {
                PetAPI.Instance.RecoverPet(petModel);
                petModel = null;
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // _args[0] must be the prize list and _args[1] the draw type as a boxed int.
            list = (List<RecruitPrize>)_args[0];
            int drawType = (int)_args[1];
            int petModelId = 0;
            // Finds the first prize whose goods type is PET; petModelId stays 0 if none is.
            foreach (RecruitPrize item in list)
            {
                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(item.modelId);
                if (goodsDef.m_type == (int)Item_MainType.PET)
                {
                    petModelId = item.modelId;
                    break;
                }
            }
            // The single-pet view needs both a pet and exactly one prize. For example, ten prizes
            // including a pet still use the grid.
            if (petModelId != 0 && list.Count == 1)
            {
                resultOne.gameObject.SetActive(true);
                resultMore.gameObject.SetActive(false);
                UpdateUIOne(petModelId);
            }
            else
            {
                resultOne.gameObject.SetActive(false);
                resultMore.gameObject.SetActive(true);
                UpdateUIMore(list);
            }
            UIRecruitItem[] uiRecruitItems = _uiRecruitItems;
            foreach (UIRecruitItem uIRecruitItem in uiRecruitItems)
            {
                uIRecruitItem.UpdateHave();
            }
            // 1 or 4 shows buttons 0 and 3. 2 shows buttons 1 and 2, with button 2 at x 110.8. 3
            // shows only button 2, at x -52.14. Any other value leaves visibility as it was.
            switch (drawType)
            {
                case 1:
                case 4:
                    _uiRecruitItems[0].gameObject.SetActive(true);
                    _uiRecruitItems[1].gameObject.SetActive(false);
                    _uiRecruitItems[2].gameObject.SetActive(false);
                    _uiRecruitItems[3].gameObject.SetActive(true);
                    break;
                case 2:
                case 3:
                    {
                        _uiRecruitItems[0].gameObject.SetActive(false);
                        _uiRecruitItems[2].gameObject.SetActive(true);
                        _uiRecruitItems[3].gameObject.SetActive(false);
                        if (drawType == 3)
                        {
                            _uiRecruitItems[1].gameObject.SetActive(false);
                            Vector3 localPosition = _uiRecruitItems[2].transform.localPosition;
                            localPosition.x = -52.14f;
                            _uiRecruitItems[2].transform.localPosition = localPosition;
                        }
                        else
                        {
                            _uiRecruitItems[1].gameObject.SetActive(true);
                            Vector3 localPosition2 = _uiRecruitItems[2].transform.localPosition;
                            localPosition2.x = 110.8f;
                            _uiRecruitItems[2].transform.localPosition = localPosition2;
                        }
                        break;
                    }
            }
        }

        private void UpdateUIOne(int petModelId)
        {
            PetDef petDef = PetDefManager.Instance.GetDataByID(petModelId);
            resultOne.transform.Find("ImageTextName/Text").GetComponent<Text>().text = petDef.m_name;
            Image qualityImage = resultOne.transform.Find("ImageQualityText").GetComponent<Image>();
            // The sprite arrives through a callback, so the quality image can update after the
            // rest of the view.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(PetManager.instance.GetImageQualityText(petDef.m_quality), delegate (Sprite _sprite)
            {
                qualityImage.sprite = _sprite;
            });
            // Recovers any model still held from an earlier result before taking a new one from
            // PetAPI.
            if (petModel != null)
            {
                PetAPI.Instance.RecoverPet(petModel);
                petModel = null;
            }
            petModel = PetAPI.Instance.GetPet(petDef.m_modeName);
            // A child named by the pet def's follow-self mode name is hidden if the model has one.
            Transform transform = petModel.transform.Find(petDef.m_followSelfModeName);
            if (transform != null)
            {
                transform.gameObject.SetActive(false);
            }
            // Moves the whole model hierarchy to the UI model layer so the UI model camera renders
            // it.
            Helper.ChangeRenderLayer(petModel.transform, GameDefine.LayerDefine.UIModelLayer);
            petModel.SetActive(true);
            Helper.AddChild(modelPos.transform, petModel.transform);
            modelPos.transform.localPosition = new Vector3(0f, -1.3f, 27f);
            modelPos.transform.localEulerAngles = PetManager.Instance.Vector3_Rotation_Model;
        }

        private void UpdateUIMore(List<RecruitPrize> list)
        {
            // Without includeInactive, only active items are found and destroyed. An inactive
            // template under the grid survives.
            GoodsInfoItem[] componentsInChildren = moreGridLayout.GetComponentsInChildren<GoodsInfoItem>();
            foreach (GoodsInfoItem goodsInfoItem in componentsInChildren)
            {
                Destroy(goodsInfoItem.gameObject);
            }
            foreach (RecruitPrize item in list)
            {
                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(item.modelId);
                // Each clone is activated only after its icon, count and name are filled in.
                GoodsInfoItem goodsInfoItem2 = Instantiate(gridItem);
                Helper.AddChild(moreGridLayout.transform, goodsInfoItem2.transform);
                goodsInfoItem2.UpdateUI(goodsDef.m_id, item.count.ToString());
                goodsInfoItem2.transform.Find("TextName").GetComponent<Text>().text = goodsDef.m_name;
                goodsInfoItem2.gameObject.SetActive(true);
            }
        }
    }
}
