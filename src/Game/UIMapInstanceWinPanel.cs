/*
 * Shows the end-of-run result of a map instance. It fills a reward grid from the reward records
 * held by MapInstanceData, and shows victory or failure from the finish response passed as the
 * only OnShow argument. For the Gold instance type it also shows the silver collected, and for
 * QianKunLian it shows a tip on failure. Update counts down on the leave button and hides the
 * panel when time runs out. The detail button swaps the result view for the embedded record panel,
 * whose load and hide calls are forwarded from this panel.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using DG.Tweening;
using Util;
using UnityEngine.Events;
using ProtoMessage;

namespace Game
{
    public class UIMapInstanceWinPanel : UIBase
    {
        [SerializeField] GridLayoutGroup rewardLayout= null;
        [SerializeField] Text m_leaveButtonText= null;
        [SerializeField] GameObject m_winPanel= null;
        [SerializeField] UIMapInstanceRecordPanel m_recordPanel= null;
        [SerializeField] GameObject m_victor= null;
        [SerializeField] GameObject m_failure= null;
        [SerializeField] GameObject gold = null;
        [SerializeField] Text textGold = null;
        [SerializeField] Text textQianKunLianTip = null;
        private FloatTimeCounter m_task;
        /// <summary>
        /// Countdown length in whole seconds, taken in OnShow from the current definition's result
        /// show time.
        /// </summary>
        private int m_time;
        Vector3 m_listStartPos = new Vector3(90f, 44f, 0);

        public override void OnLoaded()
        {
            base.OnLoaded();
            m_recordPanel.OnLoaded();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            m_winPanel.SetActive(true);
            m_recordPanel.gameObject.SetActive(false);
			textQianKunLianTip.gameObject.SetActive(false);

			gold.SetActive(false);
			// A new counter is made on each show, and Update measures the countdown against it.
			m_task = new FloatTimeCounter();
			List<RewardRecord> rewardRecordList = BaseManager<MapInstanceData>.instance.RewardList;                               
			ShowRewardList(rewardRecordList);

			if (BaseManager<MapInstanceData>.Instance.m_curDef!=null)              
				m_time = BaseManager<MapInstanceData>.Instance.m_curDef.m_result_show_time / 1000;
			// Victory, failure and the type-specific extras are set only when exactly one argument
			// is passed; otherwise these objects keep their earlier state.
			if (_args.Length == 1)
			{
				MapInstanceFinishResponse finishResponse = _args[0] as MapInstanceFinishResponse;
				//金币秘境
				if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Gold)
				{
					gold.SetActive(true);
					textGold.text = BaseManager<MapInstanceData>.instance.totalSilver.ToString();
					// The silver total is cleared once it is displayed, so the next Gold run
					// starts counting from zero.
					BaseManager<MapInstanceData>.instance.totalSilver = 0;
				}
				else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian)
				{
					if (!finishResponse.success)
					{
						textQianKunLianTip.gameObject.SetActive(true);
					}
				}
				if (finishResponse.success)
				{
					m_victor.SetActive(true);    
					m_failure.SetActive(false);
				}
				else
				{
					m_victor.SetActive(false);
					m_failure.SetActive(true);
				}
			}
        }

		/// <summary>
		/// Reuses child slots under the grid by index, one per reward record, and hides any slots
		/// left over from a longer earlier list; an empty list hides them all.
		/// </summary>
		void ShowRewardList(List<RewardRecord> list)
		{
			int j = 0;
				foreach (RewardRecord item in list)
				{
					Transform trans = UITools.InstantiateChild(j, rewardLayout.transform, true);
					trans.gameObject.SetActive(true);
					RewardItem reward = new RewardItem();
					reward.InitItem(item.modelid.ToString(), item.num.ToString(), "0");
					trans.GetComponent<UIItemCircle>().UpdateInfo(reward);
					j++;
				}
				for (int i = j; i < rewardLayout.transform.childCount; i++)
				{
					rewardLayout.transform.GetChild(i).gameObject.SetActive(false);
				}
				// The size is fixed at 650 by 300 whatever the reward count; turning the grid off
				// and on makes it lay out the children again.
				rewardLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 300);
				GridLayoutGroup layout = rewardLayout.GetComponent<GridLayoutGroup>();
				layout.enabled = false;
				layout.enabled = true;
		}

		public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            m_recordPanel.OnHide();
        }

        /// <summary>
        /// Runs every frame. The text shows the remaining whole seconds: with m_time 5 and 1.3 s
        /// passed, (int)1.3 is 1, giving "(4) " before the localized text. Once the passed time
        /// reaches m_time, the panel hides itself.
        /// </summary>
        void Update()
        {
			if (m_task.GetPassTime() < m_time)
			{
				m_leaveButtonText.text = string.Format("({0}) " + Helper.GetLanguage(60001150), m_time - (int)m_task.GetPassTime());
			}
			else
			{
				HideSelf();
			}
        }

        public void OnClose()
        {
            // Hides this panel and then opens the map instance info UI by name.
            HideSelf();
            UIManager.Instance.ShowUI("ui_mapInstance_info");
        }

        public void OnLeave()
        {
            // Hides first, then asks MapInstanceData to send the leave request.
            HideSelf();
            BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
        }

        public void OnClickDetail()
        {
            // Swaps the result view for the record panel and calls the record panel's own OnShow
            // to fill it.
            m_winPanel.SetActive(false);
            m_recordPanel.gameObject.SetActive(true);
            m_recordPanel.OnShow();
        }
    }

}
