/*
 * Lets the player spread a pet's attribute points across base attributes and previews the derived
 * stat bonuses. It also edits a separate default scheme with a fixed budget. PreShow fills the
 * header and asks PetManager for the default point data. The reply arrives through the
 * Pet_AddPoint_Get event in InitPanelScheme, which loads the points already placed, locks editing
 * and builds both editable lists. OnClickResetPoint unlocks editing with every point returned,
 * OnClickAddPoint sends dicAddPoint, and the Pet_AttrPoint_Update event then reloads the pet and
 * locks the panel again. The handlers share dicAddPoint, dicAddPointAttrsResp and isCanAddPoint,
 * so dicAddPointAttrsResp must be filled before InitPanelAddPoint runs in editing mode.
 */
namespace UI
{
    using UIFrameWork;
    using Util.SingleInstance;
    using Game;
    using Util.Resources;
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using UnityEngine.UI;
    using ProtoMessage;
    using Util;
    using UnityEngine.Events;
    using LitJson;

    public class UIPetAddPointPanel : UIBase
    {
        public Text pointValue;
        public Text petName;
        public Image petIcon;

        public VerticalLayoutGroup verticalAttrs;

        public AddPointPanelAttrItem attrsItem;


        public VerticalLayoutGroup verticalAddPoint;

        public AddPointPanelItem addPointItem;

        public GameObject schemePanel;

        public Text pointValueScheme;

        public VerticalLayoutGroup verticalAttrsScheme;

        public AddPointPanelItem attrsItemScheme;


        //key baseAttrType  value addpoint
        Dictionary<int, int> dicAddPoint;

        //key attrType  value value
        Dictionary<int, int> dicAddPointAttrsResp;

        // Pet info
        PetInfo petInfo;

        /// <summary>
        /// Maps each config key to the attribute types it lists, sorted by key so GetdPointAttrs
        /// returns rows in ascending key order.
        /// </summary>
        SortedDictionary<int, int[]> dicPointAttrs;


        /// <summary>
        /// Points per base attribute in the default scheme being edited; their sum is what
        /// pointValueScheme shows.
        /// </summary>
        Dictionary<int, int> dicAddPointScheme;

        /// <summary>
        /// Budget for the scheme editor: the add button stops once the scheme values sum to 5, and
        /// typed values are clamped to what remains.
        /// </summary>
        int addPointSchemeTotal = 5;

        // 记录是否能分配属性点，如果已经分配过1次属性点，再次分配就不能加点了
        bool isCanAddPoint = false;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // InitPanelScheme runs when the default point data arrives, and OnPetAttrPointUpdate
            // runs after points are committed for a pet.
            GameEventManager.Instance.AddEvent<PetAttributePointDefaultResponse>(GameEventEnum.Pet_AddPoint_Get, InitPanelScheme);
            GameEventManager.Instance.AddEvent<long> (GameEventEnum.Pet_AttrPoint_Update, OnPetAttrPointUpdate);
            dicAddPoint = new Dictionary<int, int>();
            dicAddPointScheme = new Dictionary<int, int>();

            dicPointAttrs = new SortedDictionary<int, int[]>();
            // Global entry 58 holds entries separated by ';', each a key and a '_'-separated list
            // of attribute types joined by ','; for example "3,7_8" becomes key 3 with types [7,
            // 8].
            string globalVal = GlobalDefManager.Instance.GetDataByID(58).m_value;
            string[] globalArgs = globalVal.Split(new char[1] { ';' });
            foreach (var item in globalArgs)
            {
                string[] args = item.Split(new char[1] { ',' });
                int k;
                // Unparseable numbers become 0; an entry without a ',' throws at args[1], and a
                // repeated key throws in Add.
                int.TryParse(args[0], out k);
                string[] strVals = args[1].Split(new char[1] { '_' });
                int[] val = new int[strVals.Length];
                for (int i = 0; i < strVals.Length; i++)
                {
                    int value;
                    int.TryParse(strVals[i], out value);
                    val[i] = value;
                }

                dicPointAttrs.Add(k, val);
            }



            // Rows already placed in the layout are removed before one row per attribute type is
            // created, so the list holds only config-driven rows.
            AddPointPanelAttrItem[] items = verticalAttrs.GetComponentsInChildren<AddPointPanelAttrItem>();
            foreach (var item in items)
            {
                GameObject.Destroy(item.gameObject);
            }

            var attrList = GetdPointAttrs();


            foreach (var attributeType in attrList)
            {
                AddPointPanelAttrItem item = GameObject.Instantiate(attrsItem);
                Helper.AddChild(verticalAttrs.transform, item.transform);

                // The label text key is 10010000 plus the attribute type; both value columns stay
                // empty until point data arrives.
                int attrKey = 10010000 + attributeType;
                item.textLabel.text = Helper.GetLanguage(attrKey) + "：";
                item.attrType = attributeType;

                item.textValue.text = string.Empty;
                item.textAddValue.text = string.Empty;
                item.gameObject.SetActive(true);

            }


        }


        /// <summary>
        /// Flattens dicPointAttrs into distinct attribute types, in key order and then list order;
        /// a type listed under two keys appears once, at its first position.
        /// </summary>
        private List<int> GetdPointAttrs()
        {
            List<int> ret = new List<int>();
            foreach (var attrVals in dicPointAttrs.Values)
            {
                foreach (var attrVal in attrVals)
                {
                    if (!ret.Contains(attrVal))
                    {
                        ret.Add(attrVal);
                    }
                }
            }


            return ret;
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {

            base.PreShow(_pre_ui, _args);

            // The first show argument must be a PetInfo; any other object gives null and the later
            // petInfo accesses throw.
            petInfo = _args[0] as PetInfo;

            InitPanel();
            schemePanel.SetActive(false);
            // The reply is handled by InitPanelScheme through the Pet_AddPoint_Get event, so the
            // point rows are built only then.
            PetManager.Instance.RequestPetAttributePointDefault(petInfo.petId);



        }


        /// <summary>
        /// Converts the points in dicAddPoint into derived attribute bonuses scaled by the pet's
        /// aptitudes, each floored to an int. For example, 3 points on key 400 with a physical
        /// attack aptitude of 1200 give floor(3 * 10 * 1200 / 200) = 180 physical attack. Key 404
        /// yields two entries, HP and physical defence. Key 402 and any key not listed add nothing,
        /// and a missing aptitude gives 0.
        /// </summary>
        Dictionary<int, int> GetDicAddPointAttrs()
        {
            Dictionary<int, int> dicAddPointAttrs = new Dictionary<int, int>();

            PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);
            foreach (var addPointAttr in dicAddPoint)
            {
                if (addPointAttr.Key == 400)
                {
                    int atkValue = (int)System.Math.Floor(addPointAttr.Value * 10.0f * GetAptitudeByType(PetAptitudeType.Aptitude_Phy_Attack) / 200.0f);
                    dicAddPointAttrs.Add((int)AttributeType.PHY_ATTACK, atkValue);
                }
                else if(addPointAttr.Key == 401)
                {
                    int atkValue = (int)System.Math.Floor(addPointAttr.Value * 10.0f * GetAptitudeByType(PetAptitudeType.Aptitude_Magic_Attack) / 200.0f);
                    dicAddPointAttrs.Add((int)AttributeType.MAGIC_ATTACK, atkValue);
                }
                else if(addPointAttr.Key == 402)
                {
                }
                else if (addPointAttr.Key == 403)
                {
                    int defValue = (int)System.Math.Floor(addPointAttr.Value * 5.0f * GetAptitudeByType(PetAptitudeType.Aptitude_Magic_Defense) / 100.0f);
                    dicAddPointAttrs.Add((int)AttributeType.MAGIC_DEFENCE, defValue);
                }
                else if(addPointAttr.Key == 404)
                {
                    // For example, 2 points with an HP aptitude of 960 give floor(2 * 80 * 960 /
                    // 96) = 1600 HP.
                    int hpValue = (int)System.Math.Floor(addPointAttr.Value * 80.0f * GetAptitudeByType(PetAptitudeType.Aptitude_Hp) / 96.0f);
                    dicAddPointAttrs.Add((int)AttributeType.HP, hpValue);

                    int phyDefValue = (int)System.Math.Floor(addPointAttr.Value * 5.0f * GetAptitudeByType(PetAptitudeType.Aptitude_Phy_Defense) / 100.0f);
                    dicAddPointAttrs.Add((int)AttributeType.PHY_DEFENCE, phyDefValue);
                }
            }

            return dicAddPointAttrs;
        }

        /// <summary>
        /// Stores one base attribute's point count, refreshes the points label and previews the
        /// bonuses; each row's add, typed entry and remove handler goes through here.
        /// </summary>
        void UpdatePointAttr(int baseAttrType, int value)
        {
            if (dicAddPoint.ContainsKey(baseAttrType))
            {
                dicAddPoint[baseAttrType] = value;
            }
            else
            {
                dicAddPoint.Add(baseAttrType, value);
            }

            if (isCanAddPoint)
            {
                // While editing, the label shows the pool left, (level - 1) * 5 minus all placed
                // points, so a level 11 pet with 12 points placed shows 50 - 12 = 38; otherwise it
                // shows the server's attrPoint.
                pointValue.text = ((petInfo.level - 1) * 5 - GetAllocPoint()).ToString();
            }
            else
            {
                pointValue.text = petInfo.attrPoint.ToString();
            }



            //计算属性加成值
            Dictionary<int, int> dicAddPointAttrs = GetDicAddPointAttrs();
            AddPointPanelAttrItem[] attrItems = verticalAttrs.GetComponentsInChildren<AddPointPanelAttrItem>();
            foreach (var attrItem in attrItems)
            {
                if (isCanAddPoint)
                {
                    // Rows whose type has no bonus entry keep their previous text, and a zero
                    // bonus is blanked instead of showing +0.
                    if (dicAddPointAttrs.ContainsKey(attrItem.attrType))
                    {
                        int addValue = dicAddPointAttrs[attrItem.attrType];
                        attrItem.textAddValue.text = addValue == 0 ? string.Empty : "+" + addValue;
                    }
                }
                else
                {
                    attrItem.textAddValue.text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sum of all points now held in dicAddPoint, compared against the (level - 1) * 5 pool.
        /// </summary>
        public int GetAllocPoint()
        {
            int alloc = 0;
            foreach (var item in dicAddPoint.Values)
            {
                alloc += item;
            }

            return alloc;
        }

        private void InitPanel()
        {
            // Header fields come straight from petInfo; the icon sprite is loaded asynchronously
            // and assigned when the callback fires.
            pointValue.text = petInfo.attrPoint.ToString();


            PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);

            petName.text = petInfo.name;
            ResourceManager.Instance.LoadSpriteAsset(petDef.m_iconName, (_sprite) =>
            {
                petIcon.sprite = _sprite;
            }, true);
        }

        /// <summary>
        /// Rebuilds the add-point rows, one per PetManager.BaseAttrs entry, and wires add, typed
        /// entry and remove to UpdatePointAttr. It then fills the base value column and enables the
        /// controls only when isCanAddPoint is true.
        /// </summary>
        public void InitPanelAddPoint(PetAttributePointDefaultResponse response)
        {
            AddPointPanelItem[] items = verticalAddPoint.GetComponentsInChildren<AddPointPanelItem>();
            foreach (var item in items)
            {
                GameObject.Destroy(item.gameObject);
            }

            int[] attrs = PetManager.BaseAttrs;
            foreach (var baseAttr in attrs)
            {
                AddPointPanelItem item = GameObject.Instantiate(addPointItem);
                Helper.AddChild(verticalAddPoint.transform, item.transform);


                item.UpdateUI(baseAttr);
                item.buttonAdd.onClick.AddListener(() =>
                {
                    // Adds one point only while the pool still has points left.
                    if ((petInfo.level - 1) * 5 - GetAllocPoint() > 0)
                    {
                        item.value++;
                        item.inputField.text = item.value.ToString();
                        UpdatePointAttr(baseAttr, item.value);
                    }
                });

                item.inputField.onEndEdit.AddListener(value =>
                {
                    // Zeroes this attribute first so GetAllocPoint counts only the other
                    // attributes when working out what is left for this one.
                    if (dicAddPoint.ContainsKey(baseAttr))
                    {
                        dicAddPoint[baseAttr] = 0;
                    }
                    else
                    {
                        dicAddPoint.Add(baseAttr, 0);
                    }

                    int v;
                    int.TryParse(value, out v);

                    int remainNumber = (petInfo.level - 1) * 5 - GetAllocPoint();
                    // Typed values above the remainder are cut down: with a 50-point pool and 40
                    // placed elsewhere, typing 20 stores 10. Unparseable text becomes 0.
                    if (v > remainNumber)
                    {
                        v = remainNumber;
                    }
                    item.value = v;
                    item.inputField.text = item.value.ToString();
                    UpdatePointAttr(baseAttr, item.value);
                });

                item.buttonDel.onClick.AddListener(() =>
                {
                    // Removal stops at 0.
                    if (item.value > 0)
                    {
                        item.value--;
                        item.inputField.text = item.value.ToString();
                       
                        UpdatePointAttr(baseAttr, item.value);
                    }
                });

                // Each row starts from the points already in dicAddPoint, which is empty after a
                // reset, so every row then starts at 0. The UpdatePointAttr call also adds a 0
                // entry for attributes not yet present.
                if (dicAddPoint.ContainsKey(baseAttr))
                {
                    item.value = dicAddPoint[baseAttr];
                }
                else
                {
                    item.value = 0;
                }
                item.inputField.text = item.value.ToString();
                UpdatePointAttr(baseAttr, item.value);
                item.gameObject.SetActive(true);
            }



            AddPointPanelAttrItem[] attrsItems = verticalAttrs.GetComponentsInChildren<AddPointPanelAttrItem>();
            foreach (var attrsItem in attrsItems)
            {
                // While editing, the shown value is the server total minus the bonus from the
                // previously committed points, taken from the dicAddPointAttrsResp snapshot, so
                // new bonuses are previewed on top of the bare value. Rows without a snapshot
                // entry keep their old text.
                if (isCanAddPoint)
                {
                    int value = GetPetAttrValueByType(attrsItem.attrType, response.pointAbility.attr);

                    if (dicAddPointAttrsResp.ContainsKey(attrsItem.attrType))
                    {
                        int addValue = dicAddPointAttrsResp[attrsItem.attrType];
                        attrsItem.textValue.text = (value - addValue).ToString();
                    }
                }
                else
                {
                    attrsItem.textValue.text = GetPetAttrValueByType(attrsItem.attrType, response.pointAbility.attr).ToString();
                }

            }

            // Controls stay disabled until OnClickResetPoint sets isCanAddPoint.
            AddPointPanelItem[] addPointItems = verticalAddPoint.GetComponentsInChildren<AddPointPanelItem>();
            foreach (AddPointPanelItem addPointItem in addPointItems)
            {
                addPointItem.buttonAdd.interactable = isCanAddPoint;
                addPointItem.buttonDel.interactable = isCanAddPoint;
                addPointItem.inputField.interactable = isCanAddPoint;
            }
        }


        /// <summary>
        /// Copies the committed points from addAbility into dicAddPoint, where a later duplicate
        /// type overwrites an earlier one. It locks editing and snapshots their bonuses before the
        /// add-point rows are rebuilt, because InitPanelAddPoint reads that snapshot. Then it
        /// rebuilds the scheme rows from ability; these are checked against addPointSchemeTotal,
        /// not the pet's point pool.
        /// </summary>
        public void InitPanelScheme(PetAttributePointDefaultResponse response)
        {

            dicAddPoint.Clear();
            foreach (BaseAttribute addpoint in response.addAbility.attr)
            {
                int atttype = (int)addpoint.basetype;
                if (dicAddPoint.ContainsKey(atttype))
                {
                    dicAddPoint[atttype] = addpoint.attrValue;
                }
                else
                {
                    dicAddPoint.Add(atttype, addpoint.attrValue);
                }
            }
            isCanAddPoint = false;
            dicAddPointAttrsResp = GetDicAddPointAttrs();

            InitPanelAddPoint(response);
            dicAddPointScheme.Clear();
            AddPointPanelItem[] items = verticalAttrsScheme.GetComponentsInChildren<AddPointPanelItem>();
            foreach (var item in items)
            {
                GameObject.Destroy(item.gameObject);
            }
            int[] attrs = PetManager.BaseAttrs;
            foreach (var baseAttr in attrs)
            {
                AddPointPanelItem item = GameObject.Instantiate(attrsItemScheme);
                Helper.AddChild(verticalAttrsScheme.transform, item.transform);


                item.UpdateUI(baseAttr);
                item.buttonAdd.onClick.AddListener(() =>
                {
                    // Works like the pool add but against the fixed budget; if the server values
                    // already sum to 5 or more, nothing can be added.
                    if (addPointSchemeTotal - GetAllocPointScheme() > 0)
                    {
                        item.value++;
                        item.inputField.text = item.value.ToString();

                        if (dicAddPointScheme.ContainsKey(baseAttr))
                        {
                            dicAddPointScheme[baseAttr] = item.value;
                        }
                        else
                        {
                            dicAddPointScheme.Add(baseAttr, item.value);
                        }

                        // pointValueScheme shows the points used in the scheme, not the points
                        // left.
                        pointValueScheme.text = GetAllocPointScheme().ToString();

                    }
                });

                item.inputField.onEndEdit.AddListener(value =>
                {
                    // Zeroes this attribute first so GetAllocPointScheme leaves it out of the
                    // remainder, as in the pool editor.
                    if (dicAddPointScheme.ContainsKey(baseAttr))
                    {
                        dicAddPointScheme[baseAttr] = 0;
                    }
                    else
                    {
                        dicAddPointScheme.Add(baseAttr, 0);
                    }

                    int v;
                    int.TryParse(value, out v);

                    int remainNumber = addPointSchemeTotal - GetAllocPointScheme();
                    if (v > remainNumber)
                    {
                        v = remainNumber;
                    }
                    item.value = v;
                    item.inputField.text = item.value.ToString();

                    if (dicAddPointScheme.ContainsKey(baseAttr))
                    {
                        dicAddPointScheme[baseAttr] = item.value;
                    }
                    else
                    {
                        dicAddPointScheme.Add(baseAttr, item.value);
                    }

                    pointValueScheme.text = GetAllocPointScheme().ToString();
                });


                item.buttonDel.onClick.AddListener(() =>
                {
                    if (item.value > 0)
                    {
                        item.value--;
                        item.inputField.text = item.value.ToString();

                        if (dicAddPointScheme.ContainsKey(baseAttr))
                        {
                            dicAddPointScheme[baseAttr] = item.value;
                        }
                        else
                        {
                            dicAddPointScheme.Add(baseAttr, item.value);
                        }

                        pointValueScheme.text = GetAllocPointScheme().ToString();
                    }
                });

                int baseVal = GetPetAttrValueByType(baseAttr, response.ability.attr);
                item.value = baseVal;
                item.inputField.text = baseVal.ToString();

                // dicAddPointScheme was cleared above, so Add succeeds unless BaseAttrs repeats an
                // attribute, which would throw.
                dicAddPointScheme.Add(baseAttr, baseVal);

                item.gameObject.SetActive(true);

            }

            pointValueScheme.text = GetAllocPointScheme().ToString();


        }

        /// <summary>
        /// Sum of all scheme values, compared against addPointSchemeTotal.
        /// </summary>
        public int GetAllocPointScheme()
        {
            int alloc = 0;
            foreach (var item in dicAddPointScheme.Values)
            {
                alloc += item;
            }

            return alloc;
        }


        /// <summary>
        /// Unlocks editing with all points returned: the label shows the full (level - 1) * 5 pool,
        /// and the rows are rebuilt at 0 from the cached default reply. dicAddPointAttrsResp is
        /// kept so InitPanelAddPoint can subtract the previous bonuses. If no reply is cached, only
        /// the label and the flag change.
        /// </summary>
        public void OnClickResetPoint()
        {
            pointValue.text = ((petInfo.level - 1) * 5).ToString();
            isCanAddPoint = true;

            dicAddPoint.Clear();

            if (PetManager.instance.GetAttributePointDefault() != null)
            {
                InitPanelAddPoint(PetManager.instance.GetAttributePointDefault());
            }

        }

        /// <summary>
        /// Sends every entry in dicAddPoint, zeros included, with the key cast to AttributeType;
        /// the panel refreshes when Pet_AttrPoint_Update fires for this pet.
        /// </summary>
        public void OnClickAddPoint()
        {

            PetAbilityAttribute attr = new PetAbilityAttribute();
            List<BaseAttribute> attrsTemp = new List<BaseAttribute>();
            foreach (var addpoint in dicAddPoint)
            {
                BaseAttribute ba = new BaseAttribute();
                ba.basetype = (AttributeType)addpoint.Key;
                ba.attrValue = addpoint.Value;
                attrsTemp.Add(ba);
            }

            attr.attr.AddRange(attrsTemp);


            PetManager.Instance.RequestPetAddAttributePoint(petInfo.petId, attr);
        }

        /// <summary>
        /// Sends the scheme values in the same form to save them as the pet's default.
        /// </summary>
        public void OnClickSaveScheme()
        {

            PetAbilityAttribute attr = new PetAbilityAttribute();
            List<BaseAttribute> attrsTemp = new List<BaseAttribute>();

            foreach (var addpoint in dicAddPointScheme)
            {
                BaseAttribute ba = new BaseAttribute();
                ba.basetype = (AttributeType)addpoint.Key;
                ba.attrValue = addpoint.Value;
                attrsTemp.Add(ba);
            }

            attr.attr.AddRange(attrsTemp);

            PetManager.Instance.RequestPetAttributePointDefaultSave(petInfo.petId, attr);
        }

        /// <summary>
        /// Returns the value of the first entry of the given type, or 0 when the list has none.
        /// </summary>
        int GetPetAttrValueByType(int attrType, List<BaseAttribute> attrs)
        {
            foreach (var attr in attrs)
            {
                if ((int)attr.basetype == attrType)
                {
                    return attr.attrValue;
                }
            }

            return 0;
        }

        /// <summary>
        /// 获取资质值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private float GetAptitudeByType(PetAptitudeType type)
        {
            // Returns the first aptitude of that type, or 0, which makes the matching bonus
            // formula give 0.
            foreach (var aptitude in petInfo.aptitude)
            {
                if (aptitude.type == type)
                {
                    return aptitude.value;
                }
            }

            return 0;
        }


        /// <summary>
        /// Ignores updates for other pets. For this pet, it reloads the info, locks editing and
        /// re-snapshots the bonuses of the points just committed, which are still in dicAddPoint,
        /// before rebuilding the rows from the cached reply.
        /// </summary>
        private void OnPetAttrPointUpdate(long petId)
        {
            if (petId == petInfo.petId)
            {
                petInfo = PetManager.Instance.GetPetById(petId);
                pointValue.text = petInfo.attrPoint.ToString();
                isCanAddPoint = false;
                dicAddPointAttrsResp = GetDicAddPointAttrs();

                if (PetManager.instance.GetAttributePointDefault() != null)
                {
                    InitPanelAddPoint(PetManager.instance.GetAttributePointDefault());
                }
            }

        }
    }
}
