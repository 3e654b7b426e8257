/*
 * Shows one loaded effect prefab under effectPos, named by the first show argument and placed at
 * an optional local position.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Resources;

namespace UI
{
    public class UIEffectPanel : UIBase
    {

        [SerializeField]
        private GameObject effectPos;
        private GameObject effect;

        private string effctName;//特效名称
        private Vector3 pos;//特效位置

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // Two arguments give a name and a position, and one gives a name at the origin. Any
            // other count reuses the name and position from the previous show. A non-string first
            // argument becomes null through the as cast.
            if (_args.Length == 2)
            {
                this.effctName = _args[0] as string;
                this.pos = (Vector3)_args[1];
            }
            else if (_args.Length == 1)
            {
                this.effctName = _args[0] as string;
                this.pos = Vector3.zero;
            }
            ShowEffect(this.effctName, this.pos);
        }

        public override void OnLoaded()
        {
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
        }

        public void ShowEffect(string effctName, Vector3 pos)
        {
            // Earlier effects are destroyed first, so only the newest one stays under effectPos.
            var objList = Helper.GetChildTransform(this.effectPos.transform);
            foreach (var item in objList)
            {
                GameObject.Destroy(item.gameObject);
            }
            objList.Clear();
            // The prefab arrives in a callback. The copy is parented, then its local transform is
            // reset so that pos is relative to effectPos.
            ResourceManager.instance.LoadGameObject(effctName, (go) =>
            {
                effect = GameObject.Instantiate(go);
                Helper.AddChild(this.effectPos.transform, effect.transform);
                effect.transform.localPosition = pos;
                effect.transform.localScale = Vector3.one;
                effect.transform.localRotation = Quaternion.identity;
            }, true);
        }
    }
}
