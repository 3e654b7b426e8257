/*
 * Builds a sign-in calendar. It makes one toggle per AttendanceDef day up to the response's
 * maxNum, using VipManager._attendanceListResponse for the current state. The flags isAttendance,
 * isRecharge and isReceive decide the button text, the tile markers and the request that is sent.
 * OnEnable subscribes to SignInList and redraws at once; OnDisable unsubscribes. The button and
 * today's tile both go through QinDao. QinDao either opens the VIP panel or calls ReqAttendance
 * with type 1 or type 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using Util;
using ProtoMessage;
using Util.Resources;

namespace UI
{
public class UISignInPanel : MonoBehaviour
{
    /// <summary>
    /// Pairs a day definition with whether that day appears in the server's attendance list.
    /// </summary>
    private struct SignInInfo
    {
        public AttendanceDef def { get; set; }

        public bool IsSignIn { get; set; }
    }

    Button buttonSignIn;
    GridLayoutGroup gridLayoutGroup;
    Toggle itemToggle;

    List<SignInInfo> listInfos;

    void Awake()
    {
        // Child objects are found by name anywhere below the panel. "Item" is the template that is
        // cloned for each day.
        buttonSignIn = UITools.RecursionSearch(transform, "ButtonSignIn").GetComponent<Button>();
        gridLayoutGroup = UITools.RecursionSearch(transform, "Content").GetComponent<GridLayoutGroup>();
        itemToggle = UITools.RecursionSearch(transform, "Item").GetComponent<Toggle>();

        listInfos = new List<SignInInfo>();

        buttonSignIn.onClick.AddListener(BtnQinDao);
    }

    /// <summary>
    /// Linear scan that reports whether any attendance entry has the given day number.
    /// </summary>
    public bool Contains(List<Attendance> list, int day)
    {
        foreach (var v in list)
        {
            if (v.day == day) return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the day being acted on. With 3 entries, it gives 3 if isAttendance is set (today is
    /// already listed) and 4 if it is not.
    /// </summary>
    public int GetSignDay()
    {
        var attendanceListResponse = VipManager.Instance._attendanceListResponse;
        if (attendanceListResponse.isAttendance)
        {
            return attendanceListResponse.AttendanceList.Count;
        }
        else
        {
            return attendanceListResponse.AttendanceList.Count + 1;
        }
    }
    private static Action<bool> cls;

    void OnEnable()
    {
        GameEventManager.Instance.AddEvent(GameEventEnum.SignInList, UpdateUI);
        UpdateUI();
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.SignInList);
    }

    /// <summary>
    /// Refreshes the sign-in red point data first, then redraws the button and the grid from the
    /// current response.
    /// </summary>
    void UpdateUI()
    {
        VipManager.instance.SignCheckRedData();
        RedPointsDataManager.Instance.DispatchUpdateRedCheck(TrackPointType.C_Sign);

        var attendanceListResponse = VipManager.Instance._attendanceListResponse;

        // The button is hidden only after the player has both signed in and received the reward.
        if(attendanceListResponse.isAttendance && attendanceListResponse.isReceive)
        {
            buttonSignIn.gameObject.SetActive(false);
        }
        else
        {
            buttonSignIn.gameObject.SetActive(true);
        }
        InitList(attendanceListResponse.AttendanceList, attendanceListResponse.maxNum);

        var btnText = buttonSignIn.GetComponentInChildren<Text>();

        // Any signed-in state except recharged-and-received shows the same text as the first two
        // branches; before sign-in the button reads "立即签到".
        if (attendanceListResponse.isAttendance)
        {
            if(attendanceListResponse.isRecharge && attendanceListResponse.isReceive)
            {
                btnText.text = Helper.GetLanguage(50010100);// "今日已签到";
            }
            else if(!attendanceListResponse.isRecharge)
            {
                btnText.text = Helper.GetLanguage(50010101);//"签到并免费领奖";
            }
            else if(attendanceListResponse.isRecharge)
            {
                btnText.text = Helper.GetLanguage(50010101);
            }
        }else
        btnText.text = Helper.GetLanguage(50010102);//"立即签到";
        
    }

    void InitList(List<Attendance> attendanceList, int maxDay)
    {
        // The list is rebuilt on every call; entries follow the iteration order of
        // AttendanceDefManager.data.
        listInfos.Clear();
        foreach (var v in AttendanceDefManager.Instance.data)
        {
            if (v.Value.m_day <= maxDay)
            {
                var info = new SignInInfo();
                info.def = v.Value;
                info.IsSignIn = Contains(attendanceList, v.Value.m_day);

                listInfos.Add(info);
            }           

        }

        // The template is deactivated first so that, if it sits under the grid,
        // GetComponentsInChildren (which skips inactive objects by default) leaves it out of the
        // destroy pass.
        itemToggle.gameObject.SetActive(false);
        foreach (Toggle toggle in gridLayoutGroup.GetComponentsInChildren<Toggle>())
        {
            UnityEngine.Object.Destroy(toggle.gameObject);
        }

        // Worked out once per rebuild; the tile listeners below capture this value.
        int curDay = GetSignDay();

        foreach (var v in listInfos)
        {
            Toggle toggle;
            toggle = GameObject.Instantiate(itemToggle);
            toggle.transform.SetParent(gridLayoutGroup.transform);
            toggle.transform.localScale = Vector3.one;
            toggle.gameObject.SetActive(true);

            // The reward is comma-separated: field 1 is the goods id and field 2 the amount. For
            // example "x,1001,500" gives id 1001 and count 500; a failed parse leaves id 0.
            var ss = v.def.m_reward.Split(',');

            int id = 0;

            int.TryParse(ss[1], out id);

            var imageQuality = toggle.transform.Find("Border").GetComponent<Image>();
            var imageIcon = toggle.transform.Find("ImageIcon").GetComponent<Image>();
            var imageMask = toggle.transform.Find("ImageMask").GetComponent<Image>();
            var imageBG = toggle.transform.Find("blackGround").GetComponent<Image>();
            var textTitle = toggle.transform.Find("ImageTitle/TextTitle").GetComponent<Text>();
            var textCount = toggle.transform.Find("ImageCount/TextCount").GetComponent<Text>();
            var imageYiqian = toggle.transform.Find("ImageYiqian").gameObject;
            var imageRedPoint = toggle.transform.Find("ImageRedPoint").gameObject;
            var imageZaiqian = toggle.transform.Find("zaiqian").gameObject;

            var goodsDef = GoodsDefManager.Instance.GetDataByID(id);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (_sprite) => { imageQuality.sprite = _sprite; });
            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, (_sprite) => { imageIcon.sprite = _sprite; });
            imageQuality.raycastTarget = false;
            textTitle.text = v.def.m_day + Helper.GetLanguage(50020005);// "天";
            textCount.text = Helper.FormatCopper(ss[2]);

            imageRedPoint.SetActive(false);
            imageYiqian.SetActive(false);
            imageZaiqian.gameObject.SetActive(false);
           imageBG.gameObject.SetActive(false);
            // Today's tile always gets the mask. After sign-in it shows the background, shows
            // "zaiqian" while the reward is unreceived, and shows "Yiqian" once recharged and
            // received. The red point shows before sign-in, or when recharged but unreceived.
            if (curDay == v.def.m_day)
            {
                imageYiqian.SetActive(false);

                var at = VipManager.Instance._attendanceListResponse;

                if (at.isAttendance )
                {
                    if (!at.isReceive )
                    {
                        imageZaiqian.gameObject.SetActive(true);
                    }
                    imageBG.gameObject.SetActive(true);

                    imageYiqian.SetActive(at.isRecharge&&at.isReceive);
                }

                imageMask.gameObject.SetActive(true);
                imageRedPoint.SetActive((!at.isAttendance || (at.isRecharge && !at.isReceive)));
            }
            else
            {
                // Earlier days are marked as signed by day number alone; IsSignIn is not consulted
                // here.
                if (v.def.m_day < curDay)
                {
                    imageBG.gameObject.SetActive(true);
                    imageYiqian.SetActive(true);
                   
                }
                imageMask.gameObject.SetActive(false);
            }

            toggle.onValueChanged.RemoveAllListeners();
            // Fires on any value change. Today's tile signs in, while earlier and later tiles only
            // show a localized tip.
            toggle.onValueChanged.AddListener((sign) =>
            {
                if (curDay == v.def.m_day)
                {
                    QinDao();
                }
                else if (curDay > v.def.m_day)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010103));
                }
                else
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010104));
                }
            });
        }
    }

    void BlockSign(bool sign)
    {

    }

    void BtnQinDao()
    {
        QinDao();
    }

    /// <summary>
    /// Signed in without recharge opens a prompt to the VIP panel. Signed in, recharged and
    /// unreceived sends type 2. Fully done only logs. Before sign-in, type 1 is sent.
    /// </summary>
    public void QinDao()
    {
        var attendanceListResponse = VipManager.Instance._attendanceListResponse;

        int type = 1;
        if (attendanceListResponse.isAttendance && !attendanceListResponse.isRecharge)
        {
            //签到未充值
            UITipsPanel.DoSimple(Helper.GetLanguage(50010105), true, 
                (b)=> { UIManager.Instance.ShowUI("ui_vip_panel", 0);    },
                null);  
            return;
        }
        else if (attendanceListResponse.isAttendance && attendanceListResponse.isRecharge && !attendanceListResponse.isReceive)//可以领补
        {
            type = 2;
        }

        if(attendanceListResponse.isAttendance && attendanceListResponse.isRecharge && attendanceListResponse.isReceive)
        {
            Debug.Log("已经领取完毕");
            return;
        }

        // The day number sent comes from GetSignDay, so it counts today once whether or not today
        // is already in the list.
        var day = GetSignDay();

        VipManager.Instance.ReqAttendance(day, type);
        Debug.Log("签到: " + day);
    }
}
}
