/*
 * Plain data holders for the beginner guide: one animation step with its panel, clip, step number,
 * anchor and config entry, plus lists of UI names and guide items.
 */
using Game;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Util;

namespace UI
{
    public class RunGuild
    {
        public string panelName;//动画所属的UI
        public string clipName;//动画名称
        public int majorStep;//主步骤

        //随机不同挂点的动画
        public int index;
        public Transform target;
        //新手引导策划
        public Beginner_guideDef def;
    }

    public class WaitGuildUI
    {
        public List<string> ui = new List<string>();
        public List<GuideItem> catchGuideItemList = new List<GuideItem>();
    }

}
