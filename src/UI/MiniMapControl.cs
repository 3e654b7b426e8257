/*
 * Fills the minimap header: map name, line name, the player's x and z coordinates, a clock, the
 * battery level and charging state, and the network delay with a signal icon. Handlers for scene
 * load and line change are added in OnEnable and removed in OnDisable. A scene change retitles the
 * panel, reloads the MiniMapLocator and refreshes the line name. Start does the first scene load
 * and content refresh, and Update then refreshes the content about once a second; the clock format
 * is a 0 or 1 mode kept in PlayerPrefs under TimeShowMode and toggled by clicking the time text.
 */
using AI;
using Game;
using UIFrameWork;
using UI;
using Util;
using Util.Network;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class MiniMapControl : MonoBehaviour
    {
        public Text textTitle;
        public Text textPosition;
        public MiniMapLocator miniMapLocator;
        public Text textChangeline;
        public GameObject buttonOpenChangeLinePanel;

        Text textDelay; // 延迟
        Text textDateTime;
        Image imageQuantity;    // 电池电量
        Image imageCharging;    // 充电状况
        /// <summary>
        /// Holds one icon per child of WifiState, indexed 0 (worst) to 3 (best) by
        /// UpdateMiniMapContent, so at least four children are needed.
        /// </summary>
        GameObject[] iconWifiStateArr;

        private float dtUpdatePosition;

        // 延迟显示级别
        const long NETWORK_LEVEL_1 = 300;
        /// <summary>
        /// Delay thresholds in milliseconds, highest first; see the level chain in
        /// UpdateMiniMapContent.
        /// </summary>
        const long NETWORK_LEVEL_2 = 100;
        const long NETWORK_LEVEL_3 = 50;

        private int curTimeShowMode = 0;
        /// <summary>
        /// Set at the end of Start. Unity calls OnEnable before the first Start, so this flag keeps
        /// OnEnable from loading the scene before Start has done it.
        /// </summary>
        private bool hasStarted;

        public void OpenBigMap()
        {
            UIManager.Instance.ShowUI("ui_map_panel");
        }

        #region MonoBehaviour

        void Awake()
        {
            textDateTime     = base.transform.Find("TimeAnchor/TextTime").GetComponent<Text>();
            imageQuantity    = base.transform.Find("TimeAnchor/Battery/Quantity").GetComponent<Image>();
            imageCharging    = base.transform.Find("TimeAnchor/Battery/Charging").GetComponent<Image>();
            textDelay        = base.transform.Find("TimeAnchor/TextDelayTime").GetComponent<Text>();


            Transform wifiStateParent = base.transform.Find("TimeAnchor/WifiState");

            iconWifiStateArr = new GameObject[wifiStateParent.childCount];
            for (int i = 0; i < wifiStateParent.childCount; i++)
            {
                iconWifiStateArr[i] = wifiStateParent.GetChild(i).gameObject;
            }

            // The time text must carry a Button; clicking it toggles the clock mode.
            textDateTime.GetComponent<Button>().onClick.AddListener(SwitchTimeShowMode);
        }
        void Start()
        {
            UIBase.AddEventTrigger(buttonOpenChangeLinePanel, UnityEngine.EventSystems.EventTriggerType.PointerClick,
                (data) => { UIManager.Instance.ShowUI("ui_changeline_panel"); });

            OnSceneChanged();
            hasStarted = true;

            curTimeShowMode = PlayerPrefs.GetInt("TimeShowMode", 0);
            UpdateMiniMapContent();
        }

        void OnEnable()
        {
            GameEventManager.instance.AddEvent(GameEventEnum.SceneLoadOver, OnSceneChanged);
            GameEventManager.instance.AddEvent(GameEventEnum.ChangeLineSuccess, UpdateLineInfo);
            // Shown again after an instance, which hides it: the map change it missed while hidden is caught up.
            if (hasStarted) OnSceneChanged();
        }
        void OnDisable()
        {
            GameEventManager.instance.RemoveEvent(GameEventEnum.SceneLoadOver, OnSceneChanged);
            GameEventManager.instance.RemoveEvent(GameEventEnum.ChangeLineSuccess, UpdateLineInfo);
        }

        private void OnSceneChanged()
        {
            MapDef m = MapDefManager.instance.GetDataByID(SceneManager.instance.CurScene.MapID);
            if (m != null)
            {
                textTitle.text = m.m_name;
            }
            miniMapLocator.LoadWithCurScene();
            UpdateLineInfo();
        }

        private void UpdateLineInfo()
        {
            textChangeline.text = NetWorkInfoManager.instance.GetCurrentLineName();
        }

        void Update()
        {
            dtUpdatePosition += Time.deltaTime;
            // Checked against more than one second and reset to 0 rather than reduced, so any time
            // past one second is dropped.
            if (dtUpdatePosition > 1)
            {
                dtUpdatePosition = 0;
                UpdateMiniMapContent();
            }
        }
        #endregion

        private void SwitchTimeShowMode()
        {
            // Rereads the stored mode before flipping it, so the saved value, not the field,
            // decides the new mode.
            curTimeShowMode = PlayerPrefs.GetInt("TimeShowMode", 0);
            curTimeShowMode = (curTimeShowMode == 0) ? 1 : 0;
            PlayerPrefs.SetInt("TimeShowMode", curTimeShowMode);

            UpdateMiniMapContent();
        }

        private void UpdateMiniMapContent()
        {
            // 坐标
            textPosition.text = string.Format("{0},{1}", MainCharacterBase.instance.transform.position.x.ToString("0"),
                MainCharacterBase.instance.transform.position.z.ToString("0"));

            // 时间
            var dt = System.DateTime.Now.AddSeconds(-TimeHelper.s_serverTimeOffsetL * 0.001f);
            // dt is the local clock shifted back by the server offset, which the 0.001 factor
            // reads as milliseconds; an offset of 5000 gives a time 5 seconds earlier. Mode 0
            // shows 24-hour HH:mm, and mode 1 uses TimeHelper's format.
            string textTime = string.Empty;
            if (curTimeShowMode == 0)
            {
                textTime = dt.ToString("HH:mm");
            }
            else
            {
                textTime = TimeHelper.DateTimeToChineseTime(dt);
            }

            textDateTime.text = textTime;


            // 电池充电状态
            imageCharging.enabled = (SystemInfo.batteryStatus == BatteryStatus.Charging);

            // 电池电量
            float batteryLevel = SystemInfo.batteryLevel;
            // Unity reports -1 when the battery level is unavailable; the bar is then drawn as
            // full.
            if (batteryLevel == -1.0f)
            {
                batteryLevel = 1;
            }

            float cullLevel = Mathf.Clamp01(batteryLevel);
            imageQuantity.fillAmount = cullLevel;
            // At 0.2 or below, the bar turns red.
            imageQuantity.color = (cullLevel > 0.2f) ? Color.white : Color.red;

            // 网络状态，因为下面会指定需要将那一个显示出来，所以不用在这里面设置。
            foreach (var go in iconWifiStateArr)
                go.SetActive(false);

            long delay = NetWorkStateData.instance.HeartTime;

            // The shown value is clamped to 0 through 999 ms, but the level below uses the raw
            // delay.
            textDelay.text = Mathf.Clamp(delay, 0, 999) + "ms";


            // Example: 30 ms gives level 3, 50 to 100 ms level 2, 101 to 300 ms level 1, and above
            // 300 ms level 0. A delay of exactly 100 is level 2 because that branch is tested
            // first.
            int wifiState = 3;
            if (delay < NETWORK_LEVEL_3)
            {
                wifiState = 3;
            }
            else if (delay >= NETWORK_LEVEL_3 && delay <= NETWORK_LEVEL_2)
            {
                wifiState = 2;
            }
            else if (delay >= NETWORK_LEVEL_2 && delay <= NETWORK_LEVEL_1)
            {
                wifiState = 1;
            }
            else
            {
                wifiState = 0;
            }

            // Red from 100 ms up, so a delay of exactly 100 shows level 2 in red.
            textDelay.color = delay >= NETWORK_LEVEL_2 ? Color.red : Color.green;

            iconWifiStateArr[wifiState].gameObject.SetActive(true);
        }
    }
}
