/*
 * Shows a popup listing what a box contains. PreShow parses the box id from its first argument,
 * and UpdateItems clears the grid and adds one GoodsInfoItem per entry in the box's m_reward
 * string, then per entry in m_goods_random_job.
 */
using Game;
using Util;
using System;
using DG.Tweening;
using UnityEngine;
using ProtoMessage;
using Util.SingleInstance;
using UnityEngine.UI;
using UIFrameWork;

namespace UI
{
    public class UIItemBoxTipsPanel : UIBase
    {
        public GridLayoutGroup gridLayout;
        public GoodsInfoItem gridItem;

   
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            int boxId;
            // If the argument does not parse, boxId stays 0 and that id is looked up.
            int.TryParse(_args[0].ToString(), out boxId);
            UpdateItems(boxId);
        }

        void UpdateItems(int boxId)
        {
            BoxDef boxDef = SingleInstance<BoxDefManager>.Instance.GetDataByID(boxId);
            // Clears items from an earlier showing before new ones are added.
            var childs = gridLayout.GetComponentsInChildren<GoodsInfoItem>();
            foreach (var item in childs)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            if (!string.IsNullOrEmpty(boxDef.m_reward))
            {
                // Entries are separated by ';' and fields by ','. Field 1 is the count and field 2
                // goes to UpdateUI; field 0 is not read. Example: "a,3,x;b,1,y" adds two items
                // with counts 3 and 1.
                string[] jobArr = boxDef.m_reward.Split(';');
                for (int i = 0; i < jobArr.Length; i++)
                {
                    string[] goodsArr = jobArr[i].Split(',');
                    int count;
                    // A non-numeric count becomes 0.
                    int.TryParse(goodsArr[1], out count);

                    GoodsInfoItem item = GameObject.Instantiate(gridItem);
                    Helper.AddChild(gridLayout.transform, item.transform);
                    item.UpdateUI(count, goodsArr[2]);
                    item.gameObject.SetActive(true);
                }
            }
            if (!string.IsNullOrEmpty(boxDef.m_goods_random_job))
            {
                // Same format as m_reward; these items are added after the reward items.
                string[] jobArr = boxDef.m_goods_random_job.Split(';');
                for (int i = 0; i < jobArr.Length; i++)
                {
                    string[] goodsArr = jobArr[i].Split(',');
                    int count;
                    int.TryParse(goodsArr[1], out count);

                    GoodsInfoItem item = GameObject.Instantiate(gridItem);
                    Helper.AddChild(gridLayout.transform, item.transform);
                    item.UpdateUI(count, goodsArr[2]);
                    item.gameObject.SetActive(true);
                }
            }
        }
    }
}
