/*
 * Small battlefield task panel: OnLoaded finds its name, description and enter controls by child
 * name and wires the close and enter buttons, both of which hide the panel. Entering requests
 * battle 5 from BattleManager. SetDescribeInfo ignores a null definition and otherwise hands it to
 * SetInfo.
 */
using UIFrameWork;
using DG.Tweening;
using Game;
using Util;
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
    public class UIBattleFieldMiniTaskPanel : UIFrameWork.UIBase
    {
        public Button buttonClose;
        Text textName;
        Text textDescribe;
        Button btnEnter;
        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 1)
            {
            }
        }
        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(delegate () { HideSelf(); });

            // Found by name anywhere under this transform, so renaming the TextName, TextDescribe
            // or BtnEnter children breaks these lookups.
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textDescribe = UITools.RecursionSearch(transform, "TextDescribe").GetComponent<Text>();
            btnEnter = UITools.RecursionSearch(transform, "BtnEnter").GetComponent<Button>();
            btnEnter.onClick.AddListener(OnClickEnter);
        }
        public void SetDescribeInfo(MapinstanceDef def)
        {
            if (def == null)
                return;
            SetInfo(def);
        }

        public void SetInfo(MapinstanceDef def)
        {
        }
        public void SetReward(MapinstanceDef def)
        {
        }
        void OnClickEnter()
        {
            // The request id is always 5, whatever definition was set.
            BaseManager<BattleManager>.instance.ReqEnterBattle(5);
            HideSelf();
        }
    }
}
