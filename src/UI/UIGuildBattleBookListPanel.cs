/*
 * Lists the guild declare-war notices the caller passes in, one UIGuildBattleBookListItem row
 * each, and requests fresh declare-war info from BattleManager when hidden.
 */
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Debug = UnityEngine.Debug;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class UIGuildBattleBookListPanel : UIBase
    {
        #region 通用

        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField, Header("通用部分")]
        private Button buttonClose = null;

        [SerializeField]
        private ScrollRect listView = null;
        #endregion

        #region 数据


        #endregion

        #region 系统函数
        /// <summary>
        /// Only a single argument holding a List of DeclareWarNoticeInfo fills the list; with any
        /// other count the earlier rows stay as they were.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 1)
            {
                List<ProtoMessage.DeclareWarNoticeInfo> list = _args[0] as List<ProtoMessage.DeclareWarNoticeInfo>;
                UpdateList(list);
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            BaseManager<BattleManager>.instance.ReqGuildDeclareWarInfo();
        }
        #endregion


        /// <summary>
        /// Rows are reused by index, and children past the last notice are hidden. Content height
        /// is 105 per notice, so 3 notices give 315.
        /// </summary>
        private void UpdateList(List<ProtoMessage.DeclareWarNoticeInfo> list)
        {
            int index = 0;
            foreach (var info in list)
            {
                Transform tran = UITools.InstantiateChild(index, listView.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIGuildBattleBookListItem>().UpdateItem(info);
                index++;
            }
            for (int i = index; i < listView.content.childCount; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0,105 * (list.Count));
        }

        /// <summary>
        /// Requests a robot hire through MapInstanceData, then closes the panel.
        /// </summary>
        public void OnClickEmploy()
        {
            BaseManager<MapInstanceData>.instance.ReqEmployRobot();
            HideSelf();
        }
    }
}
