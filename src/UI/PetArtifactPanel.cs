/*
 * Drives the artifact upgrade panel, which has a detail view of the current artifact on one side
 * and a list of owned and obtainable pets on the other. OnEnable subscribes to the artifact and
 * bag-update events and draws both sides at once, and OnDisable unsubscribes. UpdateArtifactInfo
 * reads PetManager's latest artifact response and fills in the name, stage, level and fight value.
 * It also shows either an experience bar or a fragment-cost view. UpdateItems rebuilds the list
 * from owned pets plus pets whose fragments are held. The stored modelId ties the detail view to
 * the item-cost view, the upgrade request and the detail popup.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Game;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 神器强化面板
    /// </summary>
    public class PetArtifactPanel : MonoBehaviour
    {
        /// <summary>
        /// 名字
        /// </summary>
        public Text textName;
        /// <summary>
        /// 阶数
        /// </summary>
        public Text textSteps;
        /// <summary>
        /// 当前神器图标
        /// </summary>
        public Image imageIcon;
        /// <summary>
        /// 战力
        /// </summary>
        public Text textFight;
        /// <summary>
        /// 等级
        /// </summary>
        public Text textLevel;
        /// <summary>
        /// 战力条
        /// </summary>
        public Text textProgress;
        /// <summary>
        /// The parent's width is the full bar width, and UpdateArtifactInfo resizes this image to a
        /// fraction of it.
        /// </summary>
        public Image imageProgress;
        /// <summary>
        /// 使用碎片，label和右侧界面
        /// </summary>
        public GameObject textLabel;
        /// <summary>
        /// 一键升阶
        /// </summary>
        public Button buttonUp;

        /// <summary>
        /// 列表
        /// </summary>
        public GridLayoutGroup gridLayoutGroup;

        /// <summary>
        /// 宠物 item
        /// </summary>
        public PetArtifactPanelItem artifactItem;

        //当前的宠物ID
        private int modelId;

        /// <summary>
        /// 更新神器数据
        /// </summary>
        void UpdateArtifactInfo()
        {
            // Nothing is redrawn while PetManager holds no response. modelId then keeps its
            // previous value, which UpdateUseItem, OnClickLevelUp and OnClickShowDetail go on
            // using.
            var artifactResponse = BaseManager<PetManager>.Instance._petArtifactResponse;
            if (artifactResponse != null)
            {
                modelId = artifactResponse.modelId;
                //当前阶数
                var _petArtifactDef = SingleInstance<PetArtifactDefManager>.Instance.GetDataByID(modelId);
                //当前神器信息
                var _petArtifactlistDef = SingleInstance<PetArtifactlistDefManager>.Instance.GetDataByID(_petArtifactDef.m_order_number);
                //更新名字
                textName.text = _petArtifactlistDef.m_name;
                //更新阶数
                textSteps.text = _petArtifactDef.m_order_number + "\n" + Helper.GetLanguage(50020010);
                //更新神器
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(_petArtifactlistDef.m_iconName, (_sprite) => { imageIcon.sprite = _sprite; });
                //更新等级
                textLevel.text = _petArtifactDef.m_order_number + Helper.GetLanguage(50020010) + _petArtifactDef.m_level + Helper.GetLanguage(50020002);
                //战力
                List<BaseAttr> attrs = BaseManager<PetManager>.Instance.GetPetArtifactAttrs(_petArtifactDef);
                // The fight value is computed from the attribute list for this artifact level.
                textFight.text = FightUtils.Instance.GetBaseAttrsFight(attrs).ToString();

                
                //战力进度条
                float _percent = 1;
                
                // An m_next_level of 0 marks the last level. The upgrade button hides and the bar
                // shows only the raw experience, drawn full.
                if (_petArtifactDef.m_next_level == 0)  //神器到顶了
                {
                    buttonUp.gameObject.SetActive(false);
                    textProgress.text = artifactResponse.alreadyExp.ToString();
                    _percent = 1;
                    imageProgress.transform.parent.gameObject.SetActive(true);
                    textLabel.SetActive(false);
                }
                else
                {
                    buttonUp.gameObject.SetActive(true);
                    //需要碎片激活进阶
                    if (_petArtifactDef.m_exp == 0 && !string.IsNullOrEmpty(_petArtifactDef.m_consume))
                    {
                        // A level with no experience requirement but a consume string is unlocked
                        // with items, so the bar is swapped for the item-cost view.
                        imageProgress.transform.parent.gameObject.SetActive(false);
                        textLabel.SetActive(true);
                        //右侧item
                        var _consumes = _petArtifactDef.m_consume.Split(',');
                        // m_consume is read as "itemId,count". Only the id is needed here, and a
                        // failed parse leaves 0.
                        int _useItemId;
                        int.TryParse(_consumes[0], out _useItemId);
                        //item信息
                        var _useItemText = textLabel.transform.Find("ImageBG/Text").GetComponent<Text>();
                        var _goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(_useItemId);
                        _useItemText.text = _goodsDef.m_name;

                        //右侧食物数量
                        UpdateUseItem();

                    }
                    else
                    {
                        // Otherwise the bar shows current experience over required experience.
                        textProgress.text = artifactResponse.alreadyExp + "/" + _petArtifactDef.m_exp;
                        // Multiplying by 1.0f avoids integer division. For example, alreadyExp 30
                        // with m_exp 120 gives 0.25.
                        _percent = artifactResponse.alreadyExp * 1.0f / _petArtifactDef.m_exp;
                        imageProgress.transform.parent.gameObject.SetActive(true);
                        textLabel.SetActive(false);
                    }
                }

                // The bar width is the parent width times the percentage, capped at 1. For
                // example, a 400-wide parent at 0.25 gives 100. In the item-cost branch _percent
                // stays 1, but the bar is hidden.
                Vector2 vector2 = imageProgress.transform.parent.GetComponent<RectTransform>().sizeDelta;
                float _x = vector2.x * (_percent > 1 ? 1 : _percent);
                vector2.x = _x;
                imageProgress.rectTransform.sizeDelta = vector2;
            }
        }

        /// <summary>
        /// 右侧“点击使用”
        /// </summary>
        void UpdateUseItem()
        {
            // Reads the definition again for the stored modelId, so it can run on its own after
            // bag updates.
            var _petArtifactDef = SingleInstance<PetArtifactDefManager>.Instance.GetDataByID(modelId);
            //右侧item
            if (_petArtifactDef.m_exp == 0 && !string.IsNullOrEmpty(_petArtifactDef.m_consume))
            {
                // The same "itemId,count" format is used here, and the count is the amount
                // required.
                var _consumes = _petArtifactDef.m_consume.Split(',');
                int _useItemId;
                int.TryParse(_consumes[0], out _useItemId);
                int _useItemValue;
                int.TryParse(_consumes[1], out _useItemValue);

                //物品的信息
                var _goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(_useItemId);
                //品质
                var imageStoneQuality = textLabel.transform.Find("ImageStone").GetComponent<Image>();
                var imageStoneIcon = textLabel.transform.Find("ImageStone/ImageIcon").GetComponent<Image>();
                var textNumber = textLabel.transform.Find("ImageStone/TextStoneHava").GetComponent<Text>();
                var imageAdd = textLabel.transform.Find("ImageStone/ImageAdd").GetComponent<GetWay>();
                // The add button's GetWay component receives this item id.
                imageAdd.itemID = _goodsDef.m_id;
                //图标
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_goodsDef.m_quality), (_sprite) => { imageStoneQuality.sprite = _sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(_goodsDef.m_icon, (_sprite) => { imageStoneIcon.sprite = _sprite; });

                long _stoneNumber = BaseManager<ItemBagPack>.instance.GetItemNumber(_goodsDef.m_id, Bag_Type.Bag);
                // If the bag holds fewer items than required, the held number turns red and the
                // add button appears. For example, 3 held of 5 shows a red 3 followed by /5.
                if (_stoneNumber < _useItemValue)
                {
                    // The required count is printed from the raw consume text, not from the parsed
                    // value.
                    textNumber.text = string.Format("<color=#ff0000>{0}</color>/{1}", _stoneNumber, _consumes[1]);
                    imageAdd.gameObject.SetActive(true);
                }
                else
                {
                    textNumber.text = string.Format("{0}/{1}", _stoneNumber, _consumes[1]);
                    imageAdd.gameObject.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
            // Both handlers are added here and removed in OnDisable, so they fire only while the
            // panel is enabled.
            GameEventManager.Instance.AddEvent(GameEventEnum.Pet_Artifact, UpdateArtifactInfo);
            //右侧更新问题
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
            // UpdateArtifactInfo runs first so modelId is set before UpdateItems ends by calling
            // UpdateUseItem.
            UpdateArtifactInfo();
            UpdateItems();
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Pet_Artifact, UpdateArtifactInfo);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
        }

        /// <summary>
        /// 更新右侧列表
        /// </summary>
        void UpdateItems()
        {
            //碎片
            List<Item> _items = new List<Item>();
            // Only fragments with sub-type 100 are kept, and their m_value is matched against pet
            // model ids below.
            foreach (var item in BaseManager<ItemBagPack>.Instance.FindItemByType(Item_MainType.FRAGMENT))
            {
                if (item.m_defInfo.m_subType == 100)
                {
                    _items.Add(item);
                }
            }
            //宠物
            List<PetInfo> _petInfos = new List<PetInfo>();
            // Owned pets come first in the list, followed by placeholders.
            _petInfos.AddRange(BaseManager<PetManager>.Instance.GetPetList());
            // Each pet definition with a matching fragment in the bag gets a placeholder PetInfo
            // with only modelId set. PetArtifactPanelItem treats a petId of 0 as not owned.
            foreach (var petDef in SingleInstance<PetDefManager>.Instance.data.Values)
            {
                if (isHavaDebrisByPetId(petDef.m_id, _items))
                {
                    PetInfo _petInfo = new PetInfo();
                    _petInfo.modelId = petDef.m_id;
                    _petInfos.Add(_petInfo);
                }
            }

            //检测列表数据
            var _artifactPanelItems = gridLayoutGroup.GetComponentsInChildren<PetArtifactPanelItem>();
            if (_artifactPanelItems.Length > _petInfos.Count)
            {
                for (int i = _petInfos.Count; i < _artifactPanelItems.Length; i++)
                {
                    _artifactPanelItems[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < _petInfos.Count; i++)
            {
                PetArtifactPanelItem _panelItem;
                if (i < _artifactPanelItems.Length)
                {
                    _panelItem = _artifactPanelItems[i];
                }
                else
                {
#pragma warning disable
                    _panelItem = Instantiate(artifactItem);
#pragma warning restore
                    // Each new clone is parented under the grid so the layout places it.
                    Helper.AddChild(gridLayoutGroup.transform, _panelItem.transform);
                }
                _panelItem.gameObject.SetActive(true);
                _panelItem.UpdateUI(_petInfos[i]);
            }

            //右侧“点击使用”
            UpdateUseItem();
        }

        /// <summary>
        /// 是否
        /// </summary>
        bool isHavaDebrisByPetId(int petModelId, List<Item> listItem)
        {
            // Returns true at the first fragment whose m_value equals the pet model id, and false
            // for an empty list.
            foreach (var item in listItem)
            {
                if (item.m_defInfo.m_value == petModelId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 一键升阶
        /// </summary>
        public void OnClickLevelUp()
        {
            // Requests the upgrade for the modelId from the last UpdateArtifactInfo call.
            BaseManager<PetManager>.Instance.RequestPetArtifactUpgrade(modelId);
        }

        /// <summary>
        /// 神器属性
        /// </summary>
        public void OnClickShowDetail()
        {
            // The popup receives the current modelId as its argument.
            UIManager.Instance.ShowUI("ui_pet_artifact_detail_panel", modelId);
        }
    }

}
