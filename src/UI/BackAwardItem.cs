/*
 * Shows one retrievable-reward row and reports clicks on its vitality, paid and preview buttons to
 * callbacks supplied by the owner. UpdateUI binds the row data: on first use it finds the child
 * views, then fills the title, icon and costs. The costs come from AwardBackManager for the
 * aggregate row (modelId -1) and otherwise from the retrieve, activity and goods configs. The
 * owner reads Data, VitalityNeed, YuanBaoNeed and YuanBaoId back when a button is clicked, and
 * calls CountDown every second with the server time to update the remaining-time text.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class BackAwardItem : MonoBehaviour
    {
        private Text Title;
        private Image Icon;
        private Text RestTime;
        private Button VitalityBtn;
        private Button YuanBaoBtn;
        private GameObject VitalityRed;
        private GameObject YuanBaoRed;
        private Text VitalityNum;
        private Text YuanBaoNum;
        private Button LookAward;
        private Image itemIcon;

        public ProtoMessage.OffLineRetrieve Data
        {
            get;
            private set;
        }

        public long VitalityNeed
        {
            get;
            private set;
        }

        public long YuanBaoNeed
        {
            get;
            private set;
        }

        public int YuanBaoId;

        private UnityAction<BackAwardItem> VitalityCallBack;
        private UnityAction<BackAwardItem> YuanBaoCallBack;
        private UnityAction<BackAwardItem> LookAwardCallBack;

        /// <summary>
        /// Called once per instance through UpdateUI; listeners are added here only, and they read
        /// the callback fields when clicked, so rebinding a reused row needs no listener changes.
        /// </summary>
        public void InitViews()
        {
            Title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();
            Icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
            RestTime = UITools.RecursionSearch(transform, "RestTime").GetComponent<Text>();
            VitalityBtn = UITools.RecursionSearch(transform, "VitalityBtn").GetComponent<Button>();
            YuanBaoBtn = UITools.RecursionSearch(transform, "YuanBaoBtn").GetComponent<Button>();
            VitalityRed = UITools.RecursionSearch(VitalityBtn.transform, "VitalityRed").gameObject;
            YuanBaoRed = UITools.RecursionSearch(YuanBaoBtn.transform, "YuanBaoRed").gameObject;
            VitalityNum = UITools.RecursionSearch(VitalityBtn.transform, "VitalityNum").GetComponent<Text>();
            YuanBaoNum = UITools.RecursionSearch(YuanBaoBtn.transform, "YuanBaoNum").GetComponent<Text>();
            LookAward = UITools.RecursionSearch(transform, "LookAward").GetComponent<Button>();
            itemIcon = UITools.RecursionSearch(transform, "ItemIcon").GetComponent<Image>();

            VitalityBtn.onClick.AddListener(delegate
            {
                if (VitalityCallBack == null)
                    return;
                VitalityCallBack(this);
            });

            YuanBaoBtn.onClick.AddListener(delegate
            {
                if (YuanBaoCallBack == null)
                    return;
                YuanBaoCallBack(this);
            });

            LookAward.onClick.AddListener(delegate
            {
                if (LookAwardCallBack == null)
                    return;
                LookAwardCallBack(this);
            });
        }

        public void UpdateUI(ProtoMessage.OffLineRetrieve _Data, long _VitalityNum, long _YuanBaoNum, UnityAction<BackAwardItem> _VitalityCallBack, UnityAction<BackAwardItem> _YuanBaoCallBack, UnityAction<BackAwardItem> _LookAwardCallBack)
        {
            // Title stays null until InitViews has run, so it works as the "views located" flag
            // for lazily set up and cloned rows.
            if (Title == null)
            {
                InitViews();
            }

            Data = _Data;
            VitalityCallBack = _VitalityCallBack;
            YuanBaoCallBack = _YuanBaoCallBack;
            LookAwardCallBack = _LookAwardCallBack;

            string sName = string.Empty;
            if (Data.modelId == -1)
            {
                sName = Helper.GetLanguage(60001257);
                // For the aggregate row, the manager supplies the total vitality cost, the paid
                // cost and its currency id, and the preview button is hidden.
                BaseManager<AwardBackManager>.instance.GetAllNeed(out long _activeValue, out long _ingot, out YuanBaoId);
                VitalityNeed = _activeValue;
                YuanBaoNeed = _ingot;

                ResourceManager.Instance.LoadSpriteAsset("jingyanbaodai", delegate (Sprite _sprite)
                {
                    Icon.sprite = _sprite;
                }, false);

                LookAward.gameObject.SetActive(false);
            }
            else
            {
                LookAward.gameObject.SetActive(true);
                ExpRetrieveDef def = ExpRetrieveDefManager.instance.GetDataByID(Data.modelId);
                // long.MaxValue is the fallback for a missing or unparsable config; it keeps both
                // red dots off and makes the owner's affordability checks fail.
                VitalityNeed = long.MaxValue;
                YuanBaoNeed = long.MaxValue;
                if (def != null)
                {
                    ActivityDef activityDef = ActivityDefManager.instance.GetDataByID(def.m_m_remarks);
                    if (activityDef != null)
                    {
                        ResourceManager.Instance.LoadSpriteAsset(activityDef.m_icon, delegate (Sprite _sprite)
                        {
                            Icon.sprite = _sprite;
                        }, false);
                        sName = activityDef.m_name;
                    }

                    long value;
                    // Only the second comma-separated part is used as the vitality cost, e.g.
                    // "5,30" gives 30.
                    string[] m_active = def.m_m_active.Split(',');
                    if (m_active.Length >= 2 && long.TryParse(m_active[1], out value))
                    {
                        VitalityNeed = value;
                    }

                    string[] m_ingot = def.m_m_ingot.Split(',');
                    // Holds "currencyId,amount"; the id and the amount are applied only when the
                    // string has at least two parts, and the amount only when it parses.
                    if (m_ingot.Length >= 2)
                    {
                        int.TryParse(m_ingot[0], out YuanBaoId);
                        if (long.TryParse(m_ingot[1], out value))
                        {
                            YuanBaoNeed = value;
                        }
                    }
                }
            }

            Title.text = sName;
            VitalityNum.text = VitalityNeed + Helper.GetLanguage(50010157);
            // The currency icon loads only for a nonzero id.
            if (YuanBaoId != 0)
            {
                GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(YuanBaoId);
                ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
                {
                    itemIcon.sprite = _sprite;
                }, true);
            }
            YuanBaoNum.text = YuanBaoNeed.ToString();

            // The red dots mark which costs the balances passed in by the owner already cover.
            VitalityRed.SetActive(_VitalityNum >= VitalityNeed);
            YuanBaoRed.SetActive(_YuanBaoNum >= YuanBaoNeed);
        }

        public void CountDown(long _ServerTime)
        {
            // After endTime passes, the text is left as it was last set.
            if (Data.endTime < _ServerTime)
                return;
            // The remaining time is the gap between endTime and the server time the owner passes
            // in, formatted by UIHelp.ShowTime.
            long t = Data.endTime - _ServerTime;
            RestTime.text = Helper.GetLanguage(50010495) + "： " + UIHelp.ShowTime(t, false);
        }
    }
}
