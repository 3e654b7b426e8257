/*
 * Shows one operate activity of small type 41: its reward entries in two horizontal rows, a count
 * text, a current-progress text and a rotating 3D model chosen by the last entry. OnShow
 * subscribes UpdateActivity to single-activity update events and draws the data already held once,
 * and OnHide removes that subscription, so updates only redraw while the panel is visible.
 * UpdateActivity fills both rows and the texts, then hands a model definition to RefreshModel.
 * RefreshModel loads the model asynchronously and keeps it until a definition with a different
 * mesh path arrives.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using ProtoMessage;

using UIFrameWork;

using Util;

using Game;

using DG.Tweening;

using Vector3 = UnityEngine.Vector3;

namespace UI
{
    public class UITTFLPanel : UIBase
    {
        public Text textCount;
        public Text textCurrent;
        public Text textName;
        public Transform horizontalLayoutTop;
        public Transform horizontalLayout;
        public Transform modelPos;
        /// <summary>
        /// Displayed model instance; its name is set to the mesh path it was loaded from, which
        /// RefreshModel compares to skip reloading.
        /// </summary>
        private GameObject fabaoModel;

        /// <summary>
        /// Activity small type this panel shows; events for any other type are ignored.
        /// </summary>
        private int smallType = 41;

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            GameEventManager.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, UpdateActivity);

            // Draw once with the current data, since the event only fires on later changes.
            UpdateActivity(BaseManager<VipManager>.instance.GetOperateActivityByType(smallType));
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, UpdateActivity);
        }

        private void UpdateActivity(OperateActivity operateActivity)
        {
            // The event carries updates for every activity, so null or other-type activities are
            // dropped here.
            if (operateActivity == null || operateActivity.smallType != smallType) return;

            // items
            List<OperateActivityDetail> list = operateActivity.activityList.Where(d => d.uiType == 1).ToList();
            // The top row shows only details whose uiType is 1, and only the last of them is
            // flagged as last: with three such details only index 2 gets true.
            for (int i = 0; i < list.Count; i++)
            {
                // Child slot i under the row is fetched through UITools.InstantiateChild and
                // filled with this detail.
                var go = UITools.InstantiateChild(i, horizontalLayoutTop, false);
                go.gameObject.SetActive(true);
                var item = go.GetComponent<UITTFLItem2Panel>();
                item.UpdateUI(list[i], i == list.Count - 1);
            }
            // Children left over from an earlier, longer list are hidden rather than destroyed.
            for (int i = list.Count; i < horizontalLayoutTop.childCount; i++)
            {
                horizontalLayoutTop.GetChild(i).gameObject.SetActive(false);
            }

            var horizontalLayoutGroup = horizontalLayoutTop.GetComponent<HorizontalLayoutGroup>();
            // Disabling and re-enabling the layout group makes it lay out the children whose
            // active state just changed.
            horizontalLayoutGroup.enabled = false;
            horizontalLayoutGroup.enabled = true;

            // The bottom row shows every detail, whatever its uiType.
            for (int i = 0; i < operateActivity.activityList.Count; i++)
            {
                var go = UITools.InstantiateChild(i, horizontalLayout, false);
                go.gameObject.SetActive(true);
                var item = go.GetComponent<UITTFLItemPanel>();
                item.UpdateUI(operateActivity.activityList[i]);
            }
            for (int i = operateActivity.activityList.Count; i < horizontalLayout.childCount; i++)
            {
                horizontalLayout.GetChild(i).gameObject.SetActive(false);
            }

            horizontalLayoutGroup = horizontalLayout.GetComponent<HorizontalLayoutGroup>();
            horizontalLayoutGroup.enabled = false;
            horizontalLayoutGroup.enabled = true;

            // The last detail supplies both the login limit shown in the count text and the model
            // id.
            var info = operateActivity.activityList[operateActivity.activityList.Count - 1];
            textCount.text = string.Format(60001349.GetLanguage(), info.login_limit);
            textCurrent.text = string.Format(60001352.GetLanguage(), operateActivity.value);
            int id;
            // ui_date holds the model id as text; text that fails to parse leaves id at 0, so no
            // model refresh happens and the previous model stays.
            int.TryParse(info.ui_date, out id);
            if(id!=0)
            {
                Fa_bao_transformDef def = Fa_bao_transformDefManager.Instance.GetDataByID(id);
                RefreshModel(def);
            }
        }

        /// <summary>
        /// Sets the name text, then swaps the displayed model only when the mesh path differs from
        /// the current one.
        /// </summary>
        public void RefreshModel(Fa_bao_transformDef def)
        {
            textName.text = def.m_name;
            string modelPath = def.m_meshName;

            if (fabaoModel == null || fabaoModel.name != modelPath)
            {
                // The old model and every child under modelPos are hidden so nothing stale shows
                // while the new model loads.
                if (fabaoModel != null)
                {
                    fabaoModel.SetActive(false);
                    for (int i = 0; i < modelPos.transform.childCount; i++)
                    {
                        modelPos.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
                GameObject.Destroy(fabaoModel);
                // Loading is asynchronous; the callback builds and places the instance once the
                // asset arrives.
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject(modelPath, (go) =>
                {
                    // A missing asset only logs, leaving no model assigned, so the next call tries
                    // to load again.
                    if (go == null)
                    {
                        Debug.Log(modelPath + "资源不存在,请检查Pet配置");
                        return;
                    }

                    fabaoModel = GameObject.Instantiate(go);
                    fabaoModel.name = modelPath;
                    fabaoModel.SetActive(true);

                    UITools.AddModelShaderAdapter(fabaoModel);

                    // Puts the model and its children on the UI model render layer.
                    Util.Helper.ChangeRenderLayer(fabaoModel.transform, GameDefine.LayerDefine.UIModelLayer);

                    Util.Helper.AddChild(modelPos.transform, fabaoModel.transform);

                    var ani = fabaoModel.GetComponent<Animator>();
                    // Any Animator is disabled so only the tween below moves the model.
                    if (ani != null) ani.enabled = false;

                    SkinnedMeshRenderer sm = fabaoModel.GetComponentInChildren<SkinnedMeshRenderer>();
                    // The skinned mesh's root bone turns 360 degrees about the world Y axis every
                    // 7 seconds, looping forever at constant speed.
                    var tw = sm.rootBone.DOLocalRotate(new Vector3(0, 360, 0), 7f, RotateMode.WorldAxisAdd);
                    tw.SetLoops(-1);
                    tw.SetEase(Ease.Linear);
                }, true);
            }
        }
    }
}
