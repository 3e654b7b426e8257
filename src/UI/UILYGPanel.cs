/*
 * Shows the entries of the operate activity of type 42 as a row of toggles. For the selected entry
 * it also shows the cost, date, description, a buy button, a reward grid and a preview model.
 * OnShow subscribes to the two activity-list events and builds the toggles, and OnHide
 * unsubscribes, so refreshes arrive only while the panel is shown. UpdateTypes rebinds each toggle
 * and selects the one at toggleIndex, whose handler calls UpdateDetail. UpdateDetail fills the
 * texts, rewires the button, rebuilds the reward grid and calls RefreshModel, which replaces the
 * preview model only when the mesh name changes.
 */
using System.Collections.Generic;
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using Game;

namespace UI
{
    public class UILYGPanel : UIBase
    {
        public Transform toggleGroup;
        UnityEngine.UI.Toggle[] _toggles;

        public UnityEngine.UI.Text textInfo;
        public UnityEngine.UI.Text textName;
        public UnityEngine.UI.Text textCost;
        public UnityEngine.UI.Text textTime;    

        public UnityEngine.Transform gridLayoutGroup;

        public UnityEngine.UI.Button button;
        public UnityEngine.UI.Text buttonText;

        public Transform modelPos;

        /// <summary>
        /// Index of the selected entry. It outlives list refreshes, so UpdateTypes reselects the
        /// same position when new data arrives. It starts at 0.
        /// </summary>
        private int toggleIndex = 0;

        /// <summary>
        /// Preview model under modelPos. Its name is set to the mesh name so RefreshModel can tell
        /// whether a reload is needed.
        /// </summary>
        private GameObject gameObjmodel = null;

        #region 系统函数

        public override void OnLoaded()
        {
            base.OnLoaded();
            // Passing true includes inactive toggles, so toggles hidden at load time still get an
            // index. Activity i is drawn on _toggles[i].
            _toggles = toggleGroup.GetComponentsInChildren<UnityEngine.UI.Toggle>(true);
        }

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The currency panel is shown alongside this one and hidden again in OnHide.
            UIManager.Instance.ShowUI("ui_currency_panel");

            // Both subscriptions are removed in OnHide with the same handlers, so repeated shows
            // do not stack handlers.
            GameEventManager.Instance.AddEvent(Game.GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.instance.AddEvent<OperateActivity>(Game.GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);

            UpdateTypes();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel", false);

            GameEventManager.Instance.RemoveEvent(Game.GameEventEnum.OperateActivity_List, OnCheck);
            GameEventManager.instance.RemoveEvent<OperateActivity>(Game.GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }

        #endregion

        #region 事件

        void OnCheck()
        {
            UpdateTypes();
        }

        void OnActivity(OperateActivity operateActivity)
        {
            // Single-entry updates for other activity types are ignored. Only type 42, the same
            // type UpdateTypes reads, triggers a rebuild.
            if(operateActivity == null || operateActivity.smallType != 42)
            {
                return;
            }

            UpdateTypes();
        }

        #endregion


        #region Private

        private void UpdateTypes()
        {
            OperateActivity opAc = BaseManager<VipManager>.instance.GetOperateActivityByType(42);
            for (int i = 0; i < opAc.activityList.Count; i++)
            {
                UnityEngine.UI.Toggle _toggle = _toggles[i];
                OperateActivityDetail detail = opAc.activityList[i];
                UnityEngine.UI.Text _text = _toggle.transform.Find("Text").GetComponent<Text>();
                _text.text = detail.name;

                // Listeners are cleared before adding, because UpdateTypes runs on every show and
                // every list event and would otherwise stack handlers on the same toggle.
                _toggle.onValueChanged.RemoveAllListeners();
                // This copies the loop index. A C# for-loop variable is shared by every
                // iteration's lambda, so capturing i directly would give each handler the final
                // count. detail is declared inside the body and is already separate per iteration.
                int tempI = i;
                _toggle.onValueChanged.AddListener((v) => {
                    // In a toggle group, the toggle being turned off also fires with false, so
                    // only the newly selected toggle updates the view.
                    if (!v)
                        return;

                    toggleIndex = tempI;
                    UpdateDetail(detail);
                });

                if (i == toggleIndex)
                {
                    // Setting isOn to the value it already has raises no onValueChanged. An
                    // already selected toggle is therefore invoked by hand so its detail is
                    // redrawn with the new data.
                    if (_toggle.isOn)
                        _toggle.onValueChanged.Invoke(true);
                    else
                        _toggle.isOn = true;
                }
            }
        }

        private void UpdateDetail(OperateActivityDetail detail)
        {
            // detail.other is split on commas: element 1 is the required VIP level and element 2
            // is formatted into the description. For "x,3,y", needVip is 3 and "y" goes into the
            // text. If element 1 is not a number, TryParse leaves needVip at 0.
            string[] vipValues = detail.other.Split(',');
            int needVip = 0;
            int.TryParse(vipValues[1], out needVip);

            textTime.text = detail.ui_date;
            textCost.text = detail.recharge_ingot.ToString();

            textInfo.text = string.Format(Util.Helper.GetLanguage(70000039), detail.recharge_ingot, detail.name, vipValues[2]);
            
            button.onClick.RemoveAllListeners();
            // The checks run at click time, against the ingots and VIP level at that moment. With
            // too few ingots, a prompt opens whose callback opens the VIP panel. A VIP level below
            // needVip shows a moving tip. Only when both checks pass is the buy request sent with
            // the entry's modelID.
            button.onClick.AddListener(() => 
            {
                if (BaseManager<CurrencyManager>.instance.GetCurrencyByType(Currency_Type.Ingot) < detail.recharge_ingot)
                {
                    UITipsPanel.DoSimple(Util.Helper.GetLanguage(50010480), true, (bool x) =>
                    {
                        UIManager.Instance.ShowUI("ui_vip_panel", 0);
                    });
                    return;
                } 

                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel < needVip)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(8180352), string.Empty));
                    return;
                }
                
                FreeReturnBuyRequest request = new FreeReturnBuyRequest();
                request.modelId = detail.modelID;
                SingleInstance<TCPConnection>.instance.Send((ushort)request.msgID, request);
            });

            // A status of 1 or lower enables the button, while 2 and 3 disable it with their own
            // labels. Any other status leaves the interactable flag and label as the previous
            // entry set them. With needVip 3 the label becomes "V3" followed by the localized
            // text.
            if (detail.status <= 1)
            {
                button.interactable = true;
                if (needVip == 0)
                {
                    buttonText.text = Util.Helper.GetLanguage(10020407);
                }
                else
                {
                    buttonText.text = "V" + needVip + Util.Helper.GetLanguage(10020407);
                }
            }
            else if (detail.status == 2)
            {
                button.interactable = false;
                buttonText.text = Util.Helper.GetLanguage(70000040);
            }
            else if (detail.status == 3)
            {
                button.interactable = false;
                buttonText.text = Util.Helper.GetLanguage(70000041);
            }

            // link has the form kind_id. For "1_205", kind "1" looks up fashion 205 and kind "2"
            // looks up a Fa_bao_transformDef. Any other kind leaves the name and model unchanged.
            // Only the fashion name goes through GetLanguage.
            string[] linkId = detail.link.Split('_');
            int petId = 0;
            int.TryParse(linkId[1], out petId);

            if (linkId[0] == "1")
            {
                FashionDef fashionDef = SingleInstance<FashionDefManager>.instance.GetDataByID(petId);
                textName.text = Util.Helper.GetLanguage(fashionDef.m_name);

                RefreshModel(fashionDef.m_meshName, 1);
            }
            else if (linkId[0] == "2")
            {
                Fa_bao_transformDef fabao_TransformDef = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(petId);
                textName.text = fabao_TransformDef.m_name;

                RefreshModel(fabao_TransformDef.m_meshName, 2);
            }

            List<GoodsDef> goods = new List<GoodsDef>();
            List<int> nums = new List<int>();
            // AwardStringToItemAndNum yields parallel lists. Item i goes into grid child i, with
            // its count as the text.
            if (Util.Helper.AwardStringToItemAndNum(detail.reward, out goods, out nums))
            {
                for (int i = 0; i < goods.Count; i++)
                {
                    Transform child = UITools.InstantiateChild(i, gridLayoutGroup);
                    child.gameObject.SetActive(true);
                    UIKHLGItemPanel panel = child.GetComponent<UIKHLGItemPanel>();
                    panel.UpdateUIKHLG(goods[i].m_id, nums[i].ToString());
                }
            }

            // Children past the reward count are hidden so items from a previously shown entry
            // don't stay visible.
            for (int i = goods.Count; i < gridLayoutGroup.childCount; i++)
            {
                gridLayoutGroup.GetChild(i).gameObject.SetActive(false);
            }

            // Disabling and then re-enabling the GridLayoutGroup makes it recompute child
            // placement after children were shown and hidden.
            GridLayoutGroup _gridLayoutGroup = gridLayoutGroup.GetComponent<GridLayoutGroup>();
            _gridLayoutGroup.enabled = false;
            _gridLayoutGroup.enabled = true;
        }

        public void RefreshModel(string meshName, int type)
        {
            // The model reloads only when there is none or the mesh differs. Reselecting an entry
            // with the same mesh keeps the current instance and its running rotation.
            if (gameObjmodel == null || gameObjmodel.name != meshName)
            {
                if (gameObjmodel != null)
                {
                    // Object.Destroy takes effect at the end of the frame, so the old model and
                    // everything under modelPos are deactivated first to disappear at once.
                    gameObjmodel.SetActive(false);
                    for (int i = 0; i < modelPos.transform.childCount; i++)
                    {
                        modelPos.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }

                Object.Destroy(gameObjmodel);

                // Fashion models (type 1) and all other types are placed at different fixed local
                // offsets.
                if (type == 1)
                    modelPos.localPosition = new Vector3(0, -1.97f, 8);
                else
                    modelPos.localPosition = new Vector3(1.43f, -0.75f, 3);

                // Load is asynchronous; a later callback replaces any model an earlier callback
                // already added.
                SingleInstance<ResourceManager>.instance.LoadGameObject(meshName, (GameObject go) => {
                    // A missing asset is only logged. The earlier model was already destroyed
                    // above, so the slot stays empty.
                    if (go == null)
                    {
                        Debug.Log(meshName + "资源不存在,请检查Pet配置");
                        return;
                    }

                    if (gameObjmodel != null)
                        Object.Destroy(gameObjmodel);
                    gameObjmodel = Object.Instantiate(go);
                    // Renaming drops the "(Clone)" suffix that Instantiate adds, so the name check
                    // at the top of RefreshModel matches on the next call.
                    gameObjmodel.name = meshName;
                    gameObjmodel.SetActive(true);
                    UITools.AddModelShaderAdapter(gameObjmodel);
                    Util.Helper.ChangeRenderLayer(gameObjmodel.transform, GameDefine.LayerDefine.UIModelLayer);
                    Util.Helper.AddChild(modelPos.transform, gameObjmodel.transform);

                    // For non-fashion models the Animator is switched off and the root bone of the
                    // first SkinnedMeshRenderer found is spun 360 degrees about local Y every 7
                    // seconds, linearly and endlessly (SetLoops(-1)). LocalAxisAdd makes each turn
                    // add to the current rotation. The model needs a SkinnedMeshRenderer with a
                    // root bone for this.
                    if (type != 1)
                    {
                        Animator animator = gameObjmodel.GetComponent<Animator>();
                        if (animator != null)
                        {
                            animator.enabled = false;
                        }
                        
                        SkinnedMeshRenderer mesh = gameObjmodel.GetComponentInChildren<SkinnedMeshRenderer>();

                        Tweener tweener = mesh.rootBone.DOLocalRotate(new Vector3(0, 360, 0), 7, RotateMode.LocalAxisAdd);
                        tweener.SetLoops(-1);
                        tweener.SetEase(Ease.Linear);
                    }
                });
            }
        }

        #endregion
    }
}
