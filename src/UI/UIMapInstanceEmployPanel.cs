/*
 * Lists hireable robots for the map instance passed to PreShow and sends the hire request.
 * OnLoaded asks MapInstanceData for the robot list, and the reply arrives through the robot-list
 * event that OnShow subscribes to and OnHide removes. Hiding also clears the selected robot ids
 * kept in MapInstanceData and unticks every row, so each opening starts with nothing selected.
 */
using UnityEngine.UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Game;
using UIFrameWork;

namespace UI
{
    public class UIMapInstanceEmployPanel : UIBase
    {
        [SerializeField]
        [Header("通用部分")]
        private Button buttonClose;
        [SerializeField]
        private ScrollRect listView;
        [SerializeField]
        private Text textTarget;

        private MapinstanceDef selectDef;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // With exactly one argument, the target text shows the chosen instance's name; any
            // other count keeps the previous target.
            if (_args.Length == 1)
            {
                selectDef = _args[0] as MapinstanceDef;
                textTarget.text = selectDef.m_name;
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            BaseManager<MapInstanceData>.instance.ReqRobotList();
        }

        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.RobotListResponse>(GameEventEnum.Update_RobotList, UpdateRobotList);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);

            SingleInstance<GameEventManager>.instance.RemoveEvent<ProtoMessage.RobotListResponse>(GameEventEnum.Update_RobotList, UpdateRobotList);

            BaseManager<MapInstanceData>.instance.employRobotIds.Clear();
            for (int i = 0; i < listView.content.childCount; ++i)
            {
                listView.content.GetChild(i).GetComponent<UIMapInstanceEmployItem>().SetToggle(false);
            }
        }
        
        /// <summary>
        /// Rows are reused by position. Rows beyond the robot count are hidden, and the scroll area
        /// is sized for the count shown.
        /// </summary>
        void UpdateRobotList(ProtoMessage.RobotListResponse msg)
        {
            int index = 0;
            foreach(var data in msg.robot)
            {
                Transform trans = UITools.InstantiateChild(index, listView.content);
                trans.gameObject.SetActive(true);
                trans.GetComponent<UIMapInstanceEmployItem>().UpdateItem(data);
                index++;
            }
            for(int i = index;i < listView.content.childCount;i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            UITools.SetScrollViewArea(listView, index);
        }

        /// <summary>
        /// The request is sent while the selected ids are still set, because OnHide clears them.
        /// </summary>
        public void OnClickEmploy()
        {
            BaseManager<MapInstanceData>.instance.ReqEmployRobot();
            HideSelf();
        }
    }

}
