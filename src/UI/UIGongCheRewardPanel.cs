/*
 * Shows a reward panel built from a QualificationEnquiryResponse passed as the only PreShow
 * argument. PreShow hands that message to UpdateQualificationEnquiry. That method switches between
 * the claimable view and a tip, shows a VIP level derived from the pay amount, and splits the
 * goods list into title entries and ordinary goods by their goods definition type. It then fills
 * the fixed title and goods slot arrays and hides any unused slots. The close button hides the
 * panel, and OnClickReward asks for confirmation before requesting the reward from the activity
 * manager.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using UnityEngine.UI;
using System;
using ProtoMessage;
using Game;
using UIFrameWork;

namespace UI
{
    public class UIGongCheRewardPanel : UIBase
    {
        [SerializeField] Button buttonClose;

        /// <summary>
        /// canRecive and tip are never shown together: canRecive is shown when the message carries
        /// a goods list, and tip when GoodList is null.
        /// </summary>
        [SerializeField] GameObject canRecive;
        [SerializeField] GameObject tip;
        /// <summary>
        /// The lengths of these slot arrays cap how many goods and titles can be displayed; entries
        /// beyond the array length are not shown.
        /// </summary>
        [SerializeField] GameObject[] itemGoods;
        [SerializeField] GameObject[] itemTitles;
        [SerializeField] Text textVip;
        [SerializeField] Text textVipName;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
			// Only a call with exactly one argument refreshes the panel; with any other count it
			// keeps whatever it last displayed. The as-cast yields null if that argument is not a
			// QualificationEnquiryResponse.
			if(_args.Length ==1)
            {
                ProtoMessage.QualificationEnquiryResponse a = _args[0] as ProtoMessage.QualificationEnquiryResponse;
                UpdateQualificationEnquiry(a);
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);


        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        void UpdateQualificationEnquiry(ProtoMessage.QualificationEnquiryResponse msg)
        {
            if(msg.GoodList!=null)
            {
                canRecive.SetActive(true);
                tip.SetActive(false);
                foreach(var item in msg.GoodList)
                {
                   GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(item.modelId);
                }
                // The same VIP level, computed from payAmount truncated to int, is written twice:
                // as a bare number here and with a "VIP" prefix on the next line.
                textVip.text = BaseManager<VipManager>.instance.GetVipLevel((int)msg.payAmount).ToString();
                textVipName.text = "VIP"+BaseManager<VipManager>.instance.GetVipLevel((int)msg.payAmount);
            }
            else{
                 canRecive.SetActive(false);
                 tip.SetActive(true);
            }
            // Each goods entry goes into exactly one of these lists. For example, three goods with
            // one whose definition has m_type 17 give one title entry and two goods entries.
            List<ItemAttribute> titleItem = new List<ItemAttribute>();
            List<ItemAttribute> goodItem = new List<ItemAttribute>();
            foreach(var item in msg.GoodList)
            {
               GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(item.modelId);
               if (goodsDef.m_type == 17)
               {
                   titleItem.Add(item);
               }
               else
               {
                   goodItem.Add(item);
               }
            }

            // Slots fill in list order and the rest are hidden. With three title slots and one
            // title entry, slot 0 shows that entry's name and slots 1 and 2 are turned off.
            for (int i = 0; i < itemTitles.Length; i++)
            {
                if (i < titleItem.Count)
                {
                    itemTitles[i].SetActive(true);
                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(titleItem[i].modelId);
                    // Each title slot must have a child named "TextName" with a Text component, or
                    // Find or GetComponent returns null here.
                    itemTitles[i].transform.Find("TextName").GetComponent<Text>().text = goodsDef.m_name;
                }
                else
                {
                    itemTitles[i].SetActive(false);
                }
            }

            for (int i = 0; i < itemGoods.Length; i++)
            {
                if (i < goodItem.Count)
                {
                    itemGoods[i].SetActive(true);
                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodItem[i].modelId);

                    // The displayed item combines the server's model id and count with the
                    // definition's name, icon and quality; each goods slot needs a UIItemCircle
                    // component to receive it.
                    RewardItem ri = new RewardItem();
                    ri.m_id = goodItem[i].modelId;
                    ri.m_name = goodsDef.m_name;
                    ri.m_num = goodItem[i].count;
                    ri.m_itemIcon = goodsDef.m_icon;
                    ri.m_quality = goodsDef.m_quality;

                    itemGoods[i].GetComponent<UIItemCircle>().UpdateInfo(ri);
                }
                else
                {
                    itemGoods[i].SetActive(false);
                }
            }
           
        }

        public void OnClickReward()
        {
            // The reward request is sent only from inside the tips dialog callback, so nothing
            // goes to the activity manager until the dialog invokes it.
            UITipsPanel.DoSimple(Helper.GetLanguage(60001237), true, (bool obj) =>
                {
                    BaseManager<ActivityManager>.instance.ReqPublicSurveyReward();
                }
             );

        }
    }
}
