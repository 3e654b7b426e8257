/*
 * Shows one pet's skills and lets the player learn new ones from skill books in the bag. PreShow
 * picks the pet, fills the pet header and skill grid, then ShowAllBook rebuilds the book list two
 * entries per row and selects the first entry, whose toggle calls OnSelectBook. OnSelectBook
 * stores selectSkillDef, itemUseId and itemUseNum in fields that ChangeUseProbability,
 * ChangeUseItemNum and OnClickLearnSkill read later, so a book must be selected before those run.
 * Bag updates while the panel is enabled, and the skill-learn event, both lead back to
 * ShowAllBook.
 */
using System;
using LitJson;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 宠物技能
    /// </summary>
    public class UIPetSkillPanel : UIBase
    {
        [Header("技能库")]
        public Toggle toggleShowHava;
        public VerticalLayoutGroup verticalLayout;
        public UIPetSkillPanelItem skillBookItem;
        public Image imageSelectIcon;
        public Text textSelectState;
        public Text textSelectName;
        public Text textHavaNum;
        public Text textSelectDesc;
        public Toggle toggleUse;
        public Image imageUseQuality;
        public Image imageUseIcon;
        public Text textUseNum;
        public Text textUseProbability;
        public Text textUseName;
        public GameObject skillLearn;
        public GameObject buttonLearn;
        public GameObject skillInfoPanel;

        [Header("宠物信息")]
        public Image imageIcon;
        public Text textName;
        public Text textSkillName;
        public Text textSkillDesc;
        public UIPetSkillGridLayout skillGridLayout;

        /// <summary>
        /// Pet being shown; set by PreShow or the skill-learn event, and every book and skill
        /// lookup below reads its modelId and skillInfo.
        /// </summary>
        private PetInfo petInfo;
        private SkillDef selectSkillDef;
        /// <summary>
        /// Id and required count of the optional item that raises the learn chance, parsed from the
        /// selected skill's m_petAddLearnProConsume; itemUseId is 0 when that config is absent.
        /// </summary>
        private int itemUseId;
        private int itemUseNum;

        public override void OnLoaded()
        {
            base.OnLoaded();

            // The toggle value is ignored because ShowAllBook reads toggleShowHava.isOn itself
            // when it rebuilds the list.
            toggleShowHava.onValueChanged.AddListener(value =>
            {
                ShowAllBook();
            });

            toggleUse.onValueChanged.AddListener(value =>
            {
                // Turning the extra item on without enough of it shows a tip and flips the toggle
                // back off; that assignment re-enters this listener with false, which recalculates
                // the probability, so the early return loses nothing.
                if (value)
                {
                    int itemNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(itemUseId, Bag_Type.Bag);
                    if (itemNum < itemUseNum)
                    {
                        GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemUseId);
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, goodsDef.m_name + Helper.GetLanguage(50020012));
                        toggleUse.isOn = false;
                        return;
                    }
                }
                ChangeUseProbability();
            });

            // Reloads the pet by id after a learn so the grid and book list reflect the new skill
            // set.
            SingleInstance<GameEventManager>.Instance.AddEvent<long>(GameEventEnum.Pet_Skill_Learn,
                petId =>
                {
                    petInfo = BaseManager<PetManager>.Instance.GetPetById(petId);
                    skillGridLayout.UpdateUI(petInfo.skillInfo, skillDef =>
                    {
                        if (skillDef != null)
                        {
                            textSkillName.text = skillDef.m_name;
                            textSkillDesc.text = Helper.GetLanguage(50020013) + skillDef.m_des;
                        }
                        else
                        {
                            textSkillName.text = string.Empty;
                            textSkillDesc.text = Helper.GetLanguage(50020013);
                        }
                    });
                    ShowPetInfo(petInfo.modelId);
                });
        }

        void UpdateBackPack()
        {
            // A zero id means the selected skill has no boost item, so there is no count text to
            // refresh.
            if (itemUseId != 0)
            {
                ChangeUseItemNum();
            }
            ShowAllBook();
        }

        void OnEnable()
        {          
            // Subscribed only while enabled and removed in OnDisable, so a hidden panel does not
            // rebuild on bag changes.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPack);
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPack);
        }

        /// <summary>
        /// 道具消耗数量
        /// </summary>
        private void ChangeUseItemNum()
        {
            // The GetWay component under ImageAdd is pointed at the boost item and shown only when
            // the bag holds too few of it.
            GetWay getway = imageUseQuality.transform.Find("ImageAdd").GetComponent<GetWay>();
            getway.itemID = itemUseId;
            int itemNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(itemUseId, Bag_Type.Bag);
            if (itemNum < itemUseNum)
            {
                // Rich text marks a shortfall in red, e.g. 1 owned of 3 needed gives
                // "<color=#f00>1</color>/3"; with 5 owned it gives "5/3".
                textUseNum.text = "<color=#f00>" + itemNum + "</color>" + "/" + itemUseNum;
                getway.gameObject.SetActive(true);
            }
            else
            {
                textUseNum.text = itemNum + "/" + itemUseNum;
                getway.gameObject.SetActive(false);
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // No argument picks the first pet in the out-show list, a PetInfo argument is used as
            // is, and any other argument is read as a goods id for a skill book.
            if (_args.Length == 0)
            {
                var showList = BaseManager<PetManager>.Instance.GetOutShowList();
                if (showList.Count == 0)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010090));
                    HideSelf();
                    return;                   
                }
                petInfo = showList[0];
            }
            else if (_args[0] is PetInfo)
            {
                petInfo = (PetInfo)_args[0];
            }
            else
            {
                int itemId;
                // A failed parse leaves itemId at 0; the null check on def decides whether the
                // panel goes on.
                int.TryParse(_args[0].ToString(), out itemId);
                GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
                if (def == null)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010091));
                    HideSelf();
                    return;
                }
                bool isHave = false;
                var outShowList = BaseManager<PetManager>.Instance.GetOutShowList();
                // A pet qualifies when the book's m_activateSkillID is in its m_skillGroup or
                // m_activeSkillGroup JSON lists.
                foreach(var _petInfo in outShowList)
                {
                    PetDef _petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(_petInfo.modelId);
                    List<int> _petSkillLearnList = JsonMapper.ToObject<List<int>>(_petDef.m_skillGroup);
                    List<int> _petSkillRandomList = JsonMapper.ToObject<List<int>>(_petDef.m_activeSkillGroup);
                    if (_petSkillLearnList.Contains(def.m_activateSkillID) || _petSkillRandomList.Contains(def.m_activateSkillID))
                    {
                        petInfo = _petInfo;
                        isHave = true;
                        break;
                    }
                }
                // The full pet list is searched after the out-show list, and a match here replaces
                // any pet chosen above.
                var petList = BaseManager<PetManager>.Instance.GetPetList();
                foreach (var _petInfo in petList)
                {
                    PetDef _petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(_petInfo.modelId);
                    List<int> _petSkillLearnList = JsonMapper.ToObject<List<int>>(_petDef.m_skillGroup);
                    List<int> _petSkillRandomList = JsonMapper.ToObject<List<int>>(_petDef.m_activeSkillGroup);
                    if (_petSkillLearnList.Contains(def.m_activateSkillID) || _petSkillRandomList.Contains(def.m_activateSkillID))
                    {
                        petInfo = _petInfo;
                        isHave = true;
                        break;
                    }
                }
                if (!isHave)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010090));
                    HideSelf();
                    return;                      
                }
               
            }

            // The skill detail text is cleared before the grid is rebuilt; the callback fills it
            // with the name and description of a picked skill, or resets it when none is picked.
            textSkillName.text = string.Empty;
            textSkillDesc.text = Helper.GetLanguage(50020013);                   
            skillGridLayout.ResetSkillInfo();
            skillGridLayout.UpdateUI(petInfo.skillInfo, skillDef =>
            {
                if (skillDef != null)
                {
                    textSkillName.text = skillDef.m_name;
                    textSkillDesc.text = Helper.GetLanguage(50020013) + skillDef.m_des;
                }
                else
                {
                    textSkillName.text = string.Empty;
                    textSkillDesc.text = Helper.GetLanguage(50020013);
                }
            });

            textName.text = petInfo.name;
            ShowPetInfo(petInfo.modelId);
        }

        void ShowPetInfo(int modelId)
        {
            PetDef petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(modelId);
            // The icon sprite is loaded asynchronously, so it appears after the callback runs,
            // while the book list is rebuilt at once.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(petDef.m_iconName, _sprite =>
            {
                this.imageIcon.sprite = _sprite;
            });
            ShowAllBook();
        }

        /// <summary>
        /// 替换学习概率
        /// </summary>
        private void ChangeUseProbability()
        {
            if (selectSkillDef != null)
            {
                // m_petLearnPro is divided by 100 with integer division, and the boost adds half
                // again, capped at 100: 3000 gives 30%, or 45% with the toggle on; 15000 gives
                // 150, shown as 100%.
                int num = selectSkillDef.m_petLearnPro / 100;
                num += toggleUse.isOn ? (num / 2) : 0;//技能书增加学习概率为50%
                if (num > 100)
                {
                    num = 100;
                }
                textUseProbability.text = num + "%";
            }
        }

        /// <summary>
        /// 根据技能Id获取技能书数量
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        int GetBookNumBySkillId(int skillId)
        {
            // Returns the count of the first bag item whose book activates the skill; later
            // matching stacks are not added.
            List<Item> itemList = BaseManager<ItemBagPack>.Instance.FindItemByType(Item_MainType.Skill_Book);
            foreach (Item item in itemList)
            {
                var goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.configID);
                if (skillId == goodsDef.m_activateSkillID)
                {
                    return item.number;
                }
            }
            return 0;
        }

        void OnSelectBook(SkillDef skillDef)
        {
            // Cached for ChangeUseProbability and OnClickLearnSkill, which both read it after
            // selection.
            selectSkillDef = skillDef;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(skillDef.m_icon, _sprite => { imageSelectIcon.sprite = _sprite; });  
            bool isLearn = IsLearnSkill(skillDef.m_skillId);
            textSelectState.text = isLearn ? Helper.GetLanguage(50020014) : string.Format("<color=#f00>{0}</color>", Helper.GetLanguage(50020015));
            textSelectName.text = skillDef.m_name;
            textSelectDesc.text = skillDef.m_des;
            ChangeUseProbability();
            // Learn controls start hidden and appear only when at least one book is owned and the
            // skill is not learned yet.
            textHavaNum.text = "0";
            skillLearn.SetActive(false);
            buttonLearn.SetActive(false);
            int havaNum = GetBookNumBySkillId(selectSkillDef.m_skillId);
            if (havaNum > 0)
            {
                textHavaNum.text = havaNum.ToString();
                skillLearn.SetActive(!isLearn);
                buttonLearn.SetActive(!isLearn);
            }

            // Config is read as "itemId,count", e.g. "2001,3" sets itemUseId 2001 and itemUseNum
            // 3; any other shape clears itemUseId and hides the learn section.
            string[] petLearnSkillProConsumes = skillDef.m_petAddLearnProConsume.Split(',');
            if (petLearnSkillProConsumes.Length == 2)
            {
                int.TryParse(petLearnSkillProConsumes[0], out itemUseId);
                int.TryParse(petLearnSkillProConsumes[1], out itemUseNum);
                GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemUseId);
                string qualityStr = ItemBagPack.GetItemQualityRes(goodsDef.m_quality);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(qualityStr, sprite => { imageUseQuality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, sprite => { imageUseIcon.sprite = sprite; });
                // Splitting the name into characters joined by newlines stacks it one character
                // per line.
                textUseName.text = string.Join("\n", goodsDef.m_name.ToList());

                ChangeUseItemNum();
            }
            else
            {
                itemUseId = 0;
                skillLearn.SetActive(false);
            }
        }

        /// <summary>
        /// 学习技能
        /// </summary>
        public void OnClickLearnSkill()
        {
            // Learning a skill the pet already has in either list shows a tip instead of sending a
            // request.
            if (petInfo.skillInfo != null)
            {
                foreach (int id in petInfo.skillInfo.randomSkill)
                {
                    if (id == selectSkillDef.m_skillId)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020016));
                        return;
                    }
                }
                foreach (int id in petInfo.skillInfo.fixedSkill)
                {
                    if (id == selectSkillDef.m_skillId)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020016));
                        return;
                    }
                }
            }
            
            // The boost item id is sent only while toggleUse is on, otherwise 0.
            BaseManager<PetManager>.Instance.RequestSkillLearn(petInfo.petId, selectSkillDef.m_skillId, toggleUse.isOn ? itemUseId : 0);
        }

        /// <summary>
        /// 是否已学习技能
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        bool IsLearnSkill(int skillId)
        {
            foreach (int id in petInfo.skillInfo.fixedSkill)
            {
                if (id == skillId)
                {
                    return true;
                }
            }

            foreach (int id in petInfo.skillInfo.randomSkill)
            {
                if (id == skillId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 显示所有技能书
        /// </summary>
        void ShowAllBook()
        {
            // First collects, without duplicates, the skills of owned books that belong to this
            // pet's learnable or active groups.
            PetDef petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
            List<int> skillIdList = new List<int>();
            List<Item> itemList = BaseManager<ItemBagPack>.Instance.FindItemByType(Item_MainType.Skill_Book);
            List<int> skillList = JsonMapper.ToObject<List<int>>(petDef.m_skillGroup);//所有技能id
            List<int> activeSkillGroup = JsonMapper.ToObject<List<int>>(petDef.m_activeSkillGroup);
            foreach (Item item in itemList)
            {
                var goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.configID);
                if (skillList.Contains(goodsDef.m_activateSkillID) || activeSkillGroup.Contains(goodsDef.m_activateSkillID))
                {
                    if (!skillIdList.Contains(goodsDef.m_activateSkillID)) {
                        skillIdList.Add(goodsDef.m_activateSkillID);
                    }                    
                }
            }

            // With the "owned only" toggle off, every id in m_skillGroup is added too, taken from
            // the digit runs of the JSON text, e.g. "[101,102]" yields 101 and 102.
            if (!toggleShowHava.isOn)
            {
                MatchCollection collection = Regex.Matches(petDef.m_skillGroup, @"(\d+)");
                foreach (Match match in collection)
                {
                    int skillId;
                    int.TryParse(match.Value, out skillId);
                    if (!skillIdList.Contains(skillId))
                    {
                        skillIdList.Add(skillId);
                    }
                }
            }
            List<int> tempList = skillIdList.Distinct().ToList();
            // Old rows are destroyed before rebuilding; GetComponentsInChildren without
            // includeInactive returns only active items, so inactive ones stay in place.
            UIPetSkillPanelItem[] clients = GetComponentsInChildren<UIPetSkillPanelItem>();
            foreach (UIPetSkillPanelItem client in clients)
            {
                Destroy(client.gameObject);
            }

            // Two skills per row: 5 ids make 3 rows, and the last row's right slot is hidden.
            for (int i = 0; i < tempList.Count; i += 2)
            {
                UIPetSkillPanelItem skillBookItem = Instantiate(this.skillBookItem);
                verticalLayout.transform.AddChild(skillBookItem.transform);
                skillBookItem.gameObject.SetActive(true);
                SetItemUI(tempList[i], skillBookItem.leftItem);
                if (i + 1 < tempList.Count)
                {
                    SetItemUI(tempList[i + 1], skillBookItem.rightItem);
                }                  
                else
                {
                    skillBookItem.rightItem.gameObject.SetActive(false);
                }
                // The first entry is selected by default; the explicit Invoke makes OnSelectBook
                // run even if the toggle was already on, because setting isOn to its current value
                // raises no event.
                if (i == 0)
                {
                    Toggle toggle = skillBookItem.leftItem.GetComponent<Toggle>();
                    if (toggle != null)
                    {
                        toggle.isOn = true;
                        toggle.onValueChanged.Invoke(true);                        
                    }
                }
            }
            // With no entries the info panel is hidden, since no skill is selected to fill it.
            skillInfoPanel.SetActive(tempList.Count != 0);
        }

        /// <summary>
        /// 设置技能列表item
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="itemUI"></param>
        void SetItemUI(int skillId, GameObject itemUI)
        {
            SkillDef skillDef = BaseManager<PetAPI>.instance.GetSkillDef(skillId);
          
            itemUI.gameObject.SetActive(true);
            var imageIcon = itemUI.transform.Find("ImageIcon").GetComponent<Image>();
            var textCount = itemUI.transform.Find("Text").GetComponent<Text>();

            var imageGray = itemUI.transform.Find("ImageIcon/ImageGray").gameObject;
            // The icon is grayed out when no book for this skill is in the bag.
            imageGray.SetActive(GetBookNumBySkillId(skillId) == 0);
            
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(skillDef.m_icon, _sprite => { imageIcon.sprite = _sprite; });
            
            textCount.text = skillDef.m_name;

            //技能点击回调
            itemUI.GetComponent<Toggle>().onValueChanged.AddListener(
                value =>
                {
                    if (value)
                    {
                        OnSelectBook(skillDef);
                    }
                });
        }
    }
}
