/*
 * Keeps the client-side model of the player's mounts, wings and fashions. The model is built from
 * server FashionInfo lists and enriched from the FashionDef, shop, task, goods and achievement
 * tables. Series hold appearance items grouped by colour string, and each item holds one
 * FashionTimer per config entry carrying lock state, remaining time and unlock conditions. Query
 * methods filter series by the main character's career and by type (1 mount, 2 wing, 3 fashion),
 * and build attribute text and red-point hints from them. Receive* handlers mutate that shared
 * list and the shop level and exp, then raise game events; Request* methods only send TCP
 * messages.
 */
#region using

using System;
using System.Collections.Generic;
using Util;
using Util.Network;
using System.Text;
using ProtoMessage;
using System.Linq;
using UnityEngine;

#endregion

namespace Game
{
    /// <summary>
    /// 时装,坐骑,翅膀数据管理器
    /// </summary>
    public class FashionInfoManager : BaseManager<FashionInfoManager>
    {
        /// <summary>
        /// Holds the fashion, mount and wing ids currently shown in the preview. RecoverPreviewInfo
        /// resets it to what the main character actually has equipped.
        /// </summary>
        FashionPreview _fashionPreview = new FashionPreview();//时装预览

        public FashionPreview fashionPreview
        {
            get { return _fashionPreview; }
            set { _fashionPreview = value; }
        }

        /// <summary>
        /// The series list shared by every query here. ReceiveFashionInfoList clears and rebuilds
        /// it, TestAddFashion appends to it, and the lock, unlock and star handlers mutate entries
        /// in place.
        /// </summary>
        private List<FashionSeries> _fashionSeriesList = new List<FashionSeries>();

        /// <summary>
        /// Shop level and experience. The unlock and level-up handlers overwrite them from the
        /// server; IsTreasurePoint compares them with the shop table.
        /// </summary>
        public int level = 1;
        public int exp;

        /// <summary>
        /// 重点表时
        /// </summary>
        public int[] emphasisAry = new int[] { 405, 406, 411 };


        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init() { }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        /// <summary>
        /// 通过systemId找到时装系列
        /// </summary>
        bool FindSeriesBySlotIndex(int index, int career, out FashionSeries seriesItem)
        {
            seriesItem = null;
            bool isOk = false;
            foreach (var series in _fashionSeriesList)
            {
                if (series.slotIndex == index && series.career == career)
                {
                    seriesItem = series;
                    isOk = true;
                    break;
                }
            }

            return isOk;
        }

        /// <summary>
        /// 通过systemId找到时装
        /// </summary>
        public bool FindFashionItemBySlotIndex(int index, FashionDef def, out FashionItem colorItem)
        {
            colorItem = null;
            bool isOk = false;
            foreach (var series in _fashionSeriesList)
            {
                if (series.slotIndex == index && series.career == def.m_career)
                {
                    foreach (var item in series.itemList)
                    {
                        if (item.color == def.m_color)
                        {
                            colorItem = item;
                            isOk = true;
                            break;
                        }
                    }

                    // Leaves the outer loop once the inner loop has matched, so the first matching
                    // series wins.
                    if (isOk)
                    {
                        break;
                    }
                }
            }

            return isOk;
        }


        /// <summary>
        /// 获取时装列表
        /// </summary>
        /// <returns></returns>
        public List<FashionSeries> GetSeriesList()
        {
            _fashionSeriesList.Sort();
            return _fashionSeriesList;
        }

        //按类型获取,1坐骑
        public List<FashionSeries> GetSeriesListByType(int type)
        {
            //保存时装的职业类型,战士0,法师1,道士2 后台配的,全用他配的
            int career = (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            List<FashionSeries> seriesListPram = new List<FashionSeries>();
            if (type == 1)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.MOUNTS)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            seriesListPram.Add(_fashionSeriesList[i]);
                        }
                    }
                }
            }
            else if (type == 2)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.WING)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            seriesListPram.Add(_fashionSeriesList[i]);
                        }
                    }
                }
            }
            else if (type == 3)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.FASHION)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            seriesListPram.Add(_fashionSeriesList[i]);
                        }
                    }
                }
            }
            // Ordering comes from the FashionSeries comparison used by List.Sort.
            seriesListPram.Sort();
            return seriesListPram;
        }

        /// <summary>
        /// Counts items in the series whose IsLock is false; an empty itemList gives 0.
        /// GetAddAllAttrs adds this count to the star count of the first item.
        /// </summary>
        public int GetUnlockNum(FashionSeries fashionSeries)
        {
            int startUnLock = 0;
            foreach (FashionItem item in fashionSeries.itemList)
            {
                if(!item.IsLock)
                {
                    startUnLock++;
                }
            }

            return startUnLock;
        }


        /// <summary>
        /// Reads stars from the first item only, so the series must have at least one item. Series
        /// built by ReceiveFashionInfoList always get one, because an item is added right after a
        /// series is created.
        /// </summary>
        public int GetStar(FashionSeries fashionSeries)
        {
            return fashionSeries.itemList[0].stars;
        }


        //按类型获取品阶最大的坐骑
        public FashionSeries GetMaxSeriesListByType(int type)
        {
            //保存时装的职业类型,战士0,法师1,道士2 后台配的,全用他配的
            int career = (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            List<FashionSeries> seriesListPram = new List<FashionSeries>();
            if (type == 1)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.MOUNTS)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if(!_fashionSeriesList[i].isLock)
                            {
                                seriesListPram.Add(_fashionSeriesList[i]);
                            }
                        }
                    }
                }
            }
            else if (type == 2)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.WING)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if (!_fashionSeriesList[i].isLock)
                            {
                                seriesListPram.Add(_fashionSeriesList[i]);
                            }
                        }
                    }
                }
            }
            else if (type == 3)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.FASHION)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if (!_fashionSeriesList[i].isLock)
                            {
                                seriesListPram.Add(_fashionSeriesList[i]);
                            }
                        }
                    }
                }
            }

            seriesListPram.Sort();

            if (seriesListPram.Count > 0)
            {
                //返回数组中最后一项,也就是品阶最高的
                return seriesListPram[seriesListPram.Count - 1];
            }

            return null;
        }

        /// <summary>
        /// Counts, for the given type and the character's career (or career 0), the series whose
        /// isLock is false. Unknown types give 0.
        /// </summary>
        public int GetSeriesUnLockByType(int type)
        {
            int career = (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            int lockNum = 0;
            if (type == 1)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.MOUNTS)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if (!_fashionSeriesList[i].isLock)
                            {
                                lockNum++;
                            }
                        }
                    }
                }
            }
            else if (type == 2)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.WING)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if (!_fashionSeriesList[i].isLock)
                            {
                                lockNum++;
                            }
                        }
                    }
                }
            }
            else if (type == 3)
            {
                for (int i = 0; i < _fashionSeriesList.Count; i++)
                {
                    if (_fashionSeriesList[i].type == Item_MainType.FASHION)
                    {
                        if (_fashionSeriesList[i].career == career || _fashionSeriesList[i].career == 0)
                        {
                            if (!_fashionSeriesList[i].isLock)
                            {
                                lockNum++;
                            }
                        }
                    }
                }
            }
            return lockNum;
        }

        /// <summary>
        /// Returns m_attr of the first shop-attribute row whose type matches and whose inclusive
        /// range m_start..m_end contains count. With a row start 5, end 9 and count 7 that row is
        /// used. Returns 0 when no row matches. If ranges overlap, the row picked depends on
        /// dictionary enumeration order.
        /// </summary>
        public int GetAttributeAddValue(int count, int type)
        {
            Dictionary<int, Fashion_attr_addDef> tab = Util.SingleInstance.SingleInstance<Fashion_attr_addDefManager>.Instance.data;
            foreach (var item in tab)
            {
                if (count >= item.Value.m_start && count <= item.Value.m_end && type == item.Value.m_type)
                {
                    return item.Value.m_attr;
                }
            }
            return 0;
        }


        /// <summary>
        /// 通过systemId找到时装列表
        /// </summary>
        public List<FashionItem> GetItemListBySeries(int slotIndex)
        {
            List<FashionItem> items = null;
            foreach (var series in _fashionSeriesList)
            {
                if (series.slotIndex == slotIndex)
                {
                    items = series.itemList;
                    break;
                }
            }

            return items;
        }
        /// <summary>
        /// 通过配置ID找到 某个系列下的外观
        /// </summary>
        /// <param name="configId"></param>
        /// <param name="targetItem"></param>
        /// <param name="itemColor"></param>
        /// <returns></returns>
        public bool FindItemByConfigId(int configId, out FashionTimer targetItem, out FashionItem itemColor)
        {
            targetItem = null;
            itemColor = null;

            foreach (var series in _fashionSeriesList)
            {
                foreach (var item in series.itemList)
                {
                    itemColor = item;
                    foreach (var timerItem in item.fashionTimerList)
                    {
                        if (timerItem.configId == configId)
                        {
                            targetItem = timerItem;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 有没有可升级的
        /// </summary>
        /// <returns></returns>
        public bool IsTreasurePoint()
        {
            Fashion_shopDef curShopInfo = GetShopInfo(level);
            Fashion_shopDef nextShopInfo = GetShopInfo(level + 1);
            if (nextShopInfo == null)
                return false;

            int curExp = 0;
            if (null != curShopInfo)
            {
                curExp = curShopInfo.m_exp;
            }
                

            if (this.exp >= curExp && curShopInfo != null)
            {
                // m_costCurrency is read as "id,count". The id is checked first against
                // CurrencyManager, and only if no such currency exists is it counted in the bag.
                string[] costArray = curShopInfo.m_costCurrency.Split(',');
                int costId = Convert.ToInt32(costArray[0]);
                int needNum = Convert.ToInt32(costArray[1]);

                long num = 0;
                if (BaseManager<CurrencyManager>.instance.IsExist(costId))
                {
                    num = BaseManager<CurrencyManager>.instance.GetCurrencyByType(costId);
                }
                else
                {
                    num = BaseManager<ItemBagPack>.instance.GetItemNumber(costId, Bag_Type.Bag);
                }
                
                if (num >= needNum)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否有可进阶的坐骑，翅膀，时装
        /// </summary>
        /// <returns></returns>
        public void IsBuyFashion(out bool mount, out bool wing, out bool fashion)
        {
            mount = false;
            wing = false;
            fashion = false;
            List<FashionSeries> tempList = _fashionSeriesList;
            int career = (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            Item_MainType curType = Item_MainType.MOUNTS;
            // Reset to true for each locked item. A timer with no conditions therefore counts as
            // met, and after a timer loop it tells whether that timer passed.
            bool isOver = true;
            foreach (var series in tempList)
            {
                if (series.career == career || series.career == 0)
                {
                    curType = series.type;
                    if (mount && curType == Item_MainType.MOUNTS)
                        continue;
                    if (wing && curType == Item_MainType.WING)
                        continue;
                    if (fashion && curType == Item_MainType.FASHION)
                        continue;

                    foreach (var item in series.itemList)
                    {
                        if (item.IsLock)
                        {
                            isOver = true;
                            foreach (var timerItem in item.fashionTimerList)
                            {
                                foreach (var condition in timerItem.conditions)
                                {
                                    int value = 0;
                                    // Types 1 to 3 (and anything below 4) are bag-count checks
                                    // against needNumber. The break stops checking this timer at
                                    // its first shortfall.
                                    if (condition.type < 4)
                                    {
                                        value = BaseManager<ItemBagPack>.instance.GetItemNumber(condition.configId, Bag_Type.Bag);
                                        if (value < condition.needNumber)
                                        {
                                            isOver = false;
                                            break;
                                        }
                                    }
                                    else if (condition.type == (int)EFashionLockType.FashionOpen)
                                    {
                                        FashionTimer targetItem = null;
                                        FashionItem fashionItem = null;
                                        // A prerequisite appearance counts as met only if its
                                        // timer exists and is unlocked. An id not found in the
                                        // loaded list is treated as unmet.
                                        if (FindItemByConfigId(condition.configId, out targetItem, out fashionItem))
                                        {
                                            value = targetItem.isLock ? 0 : 1;
                                        }
                                        else
                                        {
                                            value = 0;
                                        }

                                        if (value == 0)
                                        {
                                            isOver = false;
                                            break;
                                        }
                                    }
                                    else if (condition.type == 8)
                                    {
                                        // Type 8 always makes the timer fail here, without
                                        // breaking, so later conditions are still looped over.
                                        isOver = false;
                                    }
                                    else
                                    {
                                        Debug.Log("时装表 条件解锁配置错误" + condition.type);
                                    }
                                }

                                // One satisfying timer is enough for the item, so the remaining
                                // timers are skipped.
                                if (isOver)
                                {
                                    break;
                                }
                            }

                            if (isOver)
                            {
                                if (curType == Item_MainType.MOUNTS)
                                {
                                    mount = true;
                                }
                                if (curType == Item_MainType.WING)
                                {
                                    wing = true;
                                }
                                if (curType == Item_MainType.FASHION)
                                {
                                    fashion = true;
                                }
                                // Stops scanning this series after the first qualifying item. The
                                // flag set here also makes the type checks above skip later series
                                // of the same type.
                                break;
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Discards any preview choice by copying the equipped fashion, mount and wing ids from the
        /// main character's info.
        /// </summary>
        public void RecoverPreviewInfo()
        {
            _fashionPreview.fashionId = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Fashion;
            _fashionPreview.mountId = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Mount;
            _fashionPreview.wingsId = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Wings;
        }

        /// <summary>
        /// 收到时装列表
        /// </summary>
        public void ReceiveFashionInfoList(List<FashionInfo> infoList)
        {
            _fashionSeriesList.Clear();
            StringBuilder error = new StringBuilder();
            foreach (var info in infoList)
            {
                var def = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(info.modelId);
                if (def == null)
                {
                    Debug.Log("时装客户端缺少配置" + info.modelId);
                    continue;
                }

                // m_sex 0 fits both sexes. Any other value must equal the character's sex or the
                // entry is dropped.
                if (def.m_sex != 0 && def.m_sex != (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex)
                {
                    Debug.Log("出现不同性别时装" + info.modelId);
                    continue;
                }

                //不添加幻化
                if (def.m_isHuanHua != 0)
                {
                    continue;
                }

                FashionSeries series = null;
                // Series key: slot index plus item type times 1000. For example m_slotIndex 5 with
                // m_itemType 2 gives 2005, which keeps equal slot indices of different types
                // apart.
                var systemId = def.m_slotIndex + def.m_itemType * 1000;
                //获取系列
                if (!FindSeriesBySlotIndex(systemId, def.m_career, out series))
                {
                    series = new FashionSeries();
                    series.career = def.m_career;
                    series.slotIndex = def.m_slotIndex + def.m_itemType * 1000;
                    series.iconName = def.m_icon;
                    series.type = (Item_MainType)def.m_itemType;
                    _fashionSeriesList.Add(series);
                }

                //获取外观
                FashionItem item = null;
                if (!FindFashionItemBySlotIndex(systemId, def, out item))
                {
                    item = new FashionItem();
                    item.career = def.m_career;
                    item.type = (Item_MainType)def.m_itemType;
                    item.color = def.m_color;
                    item.fashionDef = def;
                    item.stars = info.stars;
                    SetFashionColorItem(item, def, error);
                    series.itemList.Add(item);
                    // Keeps items ordered by the FashionItem comparison after each insertion.
                    series.itemList.Sort();
                }

                //添加时装或坐骑等数据
                FashionTimer timer = new FashionTimer();
                timer.timerType = (EFashionTimerType)(def.m_period_type);
                timer.Timer = info.time;
                timer.configId = def.m_id;
                timer.lastTimerType = (EFashionTimerType)info.timeType;
                timer.type = (Item_MainType)def.m_itemType;
                // The server field is inverted here: isLock 0 means locked and any other value
                // means unlocked.
                timer.isLock = info.isLock == 0;

                // Fills the timer's display name and description, then parses the def's cost
                // string into unlock conditions on this timer.
                SetFashionTimerType(timer, def, error);
                GetFunction(def.m_id, timer.conditions, def, error);
                item.fashionTimerList.Add(timer);
                // A timed entry whose remaining time is zero or less is forced locked, whatever
                // the server flag said. Permanent entries are never locked by time.
                if (timer.timerType != EFashionTimerType.DayPermanent)
                {
                    var time = (int)timer.Timer;
                    if (time <= 0)
                    {
                        timer.isLock = true;
                    }
                }
            }

            if (error.Length > 0)
            {
                Debug.Log(error.ToString());
            }
        }

        /// <summary>
        /// Adds one FashionInfo the same way as ReceiveFashionInfoList, but without clearing the
        /// list first. Unlike that method, it does not skip defs with a non-zero m_isHuanHua.
        /// </summary>
        public void TestAddFashion(FashionInfo info)
        {
            StringBuilder error = new StringBuilder();
            var def = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(info.modelId);
            if (def == null)
            {
                Debug.Log("时装客户端缺少配置" + info.modelId);
                return;
            }

            if (def.m_sex != 0 && def.m_sex != (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex)
            {
                Debug.Log("出现不同性别时装" + info.modelId);
                return;
            }

            FashionSeries series = null;
            var systemId = def.m_slotIndex + def.m_itemType * 1000;
            //获取系列
            if (!FindSeriesBySlotIndex(systemId, def.m_career, out series))
            {
                series = new FashionSeries();
                series.career = def.m_career;
                series.slotIndex = def.m_slotIndex + def.m_itemType * 1000;
                series.iconName = def.m_icon;
                series.type = (Item_MainType)def.m_itemType;
                _fashionSeriesList.Add(series);
            }

            //获取外观
            FashionItem item = null;
            if (!FindFashionItemBySlotIndex(systemId, def, out item))
            {
                item = new FashionItem();
                item.career = def.m_career;
                item.type = (Item_MainType)def.m_itemType;
                item.color = def.m_color;
                item.fashionDef = def;
                item.stars = info.stars;
                SetFashionColorItem(item, def, error);
                series.itemList.Add(item);
                series.itemList.Sort();
            }

            //添加时装或坐骑等数据
            FashionTimer timer = new FashionTimer();
            timer.timerType = (EFashionTimerType)(def.m_period_type);
            timer.Timer = info.time;
            timer.configId = def.m_id;
            timer.lastTimerType = (EFashionTimerType)info.timeType;
            timer.type = (Item_MainType)def.m_itemType;
            timer.isLock = info.isLock == 0;

            SetFashionTimerType(timer, def, error);
            GetFunction(def.m_id, timer.conditions, def, error);
            item.fashionTimerList.Add(timer);
            if (timer.timerType != EFashionTimerType.DayPermanent)
            {
                var time = (int)timer.Timer;
                if (time <= 0)
                {
                    timer.isLock = true;
                }
            }

            if (error.Length > 0)
            {
                Debug.Log(error.ToString());
            }
        }


        /// <summary>
        /// 看坐骑,翅膀,时装是否装备
        /// </summary>
        /// <param name="fashionId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool IsEquip(int fashionId, int type)
        {
            if (fashionId == 0)
            {
                return false;
            }
            MainCharacterInfo minfo = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            switch (type)
            {
                case 1:
                    return minfo.Mount == fashionId;
                case 2:
                    return minfo.Wings == fashionId;
                case 3:
                    return minfo.Fashion == fashionId;
            }

            return false;
        }

        /// <summary>
        /// 脱下坐骑
        /// </summary>
        /// <param name="uId"></param>
        private void OnCheckMount(int uId)
        {
            UnityEngine.Debug.Log("FashionManager.OnCheckMount下坐骑: " + uId);

            MainCharacterInfo minfo = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            Boolean isUp = false;//翅膀false

            bool isMount = false;
            if (minfo.Mount == uId)
            {
                isMount = true;
            }
            else if (minfo.Wings == uId)
            {
                isUp = true;
            }

            //正在飞行
            if (BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState != (int)CharacterMountStateType.Ground_State)
            {
                if (isUp)
                {
                    UnityEngine.Debug.Log("设置取消飞行状态");
                    BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus((int)CharacterMountStateType.Air2Land);
                    RequestEquipFashion(uId, false);
                }
            }

            
            if (isMount)
            {
                UnityEngine.Debug.Log("设置下坐骑");
                // Dismounts first, then asks the server to unequip the mount id.
                BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false, false, false, null);
                RequestEquipFashion(uId, false);
            }

        }

        /// <summary>
        /// Sets the timer's localized name and builds its description as coloured rich text. The
        /// first line is localized text 50010563 plus m_exp, followed by one line per attribute.
        /// </summary>
        public void SetFashionTimerType(FashionTimer item, FashionDef def, StringBuilder error)
        {
            string attrAdd = string.Empty;
            item.itemName = Util.Helper.GetLanguage(def.m_name);

            try
            {
                //基础属性
                if (!string.IsNullOrEmpty(def.m_attr_spd))
                {
                    // m_attr_spd is a single "attributeId_value" pair. The attribute name comes
                    // from language key 10010000 + attributeId.
                    string[] cAry = def.m_attr_spd.Split('_');
                    int cAttr = int.Parse(cAry[0]);
                    int cValue = int.Parse(cAry[1]);
                    string cStr = string.Format("{0}+ {1}\n", Util.Helper.GetLanguage(10010000 + cAttr), cValue);
                    cStr = string.Format("<color=#FF6A02FF>{0}</color>", cStr);
                    attrAdd += cStr;
                }

                //属性
                if (!string.IsNullOrEmpty(def.m_attr_fight))
                {
                    // m_attr_fight is a comma list of "attributeId_value" pairs, each turned into
                    // one coloured line.
                    string[] attAry = def.m_attr_fight.Split(',');
                    //战斗（根据不同系统进行加成）
                    foreach (var att in attAry)
                    {
                        string[] aryDate = att.Split('_');
                        int aryId = int.Parse(aryDate[0]);
                        int aryValue = int.Parse(aryDate[1]);
                        string cStr = string.Format("{0}+ {1}\n", Util.Helper.GetLanguage(10010000 + aryId), aryValue);
                        cStr = string.Format("<color=#FF6A02FF>{0}</color>", cStr);
                        attrAdd += cStr;
                    }
                }
            }
            catch
            {
                Debug.Log(string.Format("检查时装表属性配置 id = {0}", item.configId));
            }
            var fight = string.Format("<color=#FF6A02FF>{0}+ ", Util.Helper.GetLanguage(50010563));
            item.itemDesc = fight + def.m_exp + "</color>\n";
            item.itemDesc += attrAdd;


        }

        /// <summary>
        /// Builds the same text as SetFashionTimerType but returns it. Each m_attr_fight line also
        /// shows value * add in green, rounded to two decimals; value 120 with add 0.25 shows 30.
        /// The m_attr_spd line gets no bonus.
        /// </summary>
        public string GetFashionAddTimerType(FashionDef def, float add)
        {
            string outStr = string.Empty;
            string attrAdd = string.Empty;
            try
            {
                //基础属性
                if (!string.IsNullOrEmpty(def.m_attr_spd))
                {
                    string[] cAry = def.m_attr_spd.Split('_');
                    int cAttr = int.Parse(cAry[0]);
                    int cValue = int.Parse(cAry[1]);
                    string cStr = string.Format("{0}+ {1}\n", Util.Helper.GetLanguage(10010000 + cAttr), cValue);
                    cStr = string.Format("<color=#FF6A02FF>{0}</color>", cStr);
                    attrAdd += cStr;
                }

                //属性
                if (!string.IsNullOrEmpty(def.m_attr_fight))
                {
                    string[] attAry = def.m_attr_fight.Split(',');
                    //战斗（根据不同系统进行加成）
                    foreach (var att in attAry)
                    {
                        string[] aryDate = att.Split('_');
                        int aryId = int.Parse(aryDate[0]);
                        int aryValue = int.Parse(aryDate[1]);
                        float attrSecond = aryValue * add;
                        string cStr = string.Format("{0}+ {1}\n", Util.Helper.GetLanguage(10010000 + aryId), aryValue + "    + <color=#13FF00FF>" + Math.Round(attrSecond, 2) + "</color>");
                        cStr = string.Format("<color=#FF6A02FF>{0}</color>", cStr);
                        attrAdd += cStr;
                    }
                }
            }
            catch
            {
                Debug.Log(string.Format("检查时装表属性配置 id = {0}", def.m_id));
            }
            outStr = string.Format("<color=#FF6A02FF>{0}+ ", Util.Helper.GetLanguage(50010563));
            outStr += def.m_exp + "</color>\n";
            outStr += attrAdd;
            return outStr;
        }


        /// <summary>
        /// 获取对应时装属性
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        public List<BaseAttribute> GetFashionAddAttr(FashionDef def)
        {
            List<BaseAttribute> outAttr = new List<BaseAttribute>();
            try
            {
                //基础属性
                if (!string.IsNullOrEmpty(def.m_attr_spd))
                {
                    string[] cAry = def.m_attr_spd.Split('_');
                    int cAttr = int.Parse(cAry[0]);
                    int cValue = int.Parse(cAry[1]);
                    BaseAttribute attr = new BaseAttribute();
                    attr.basetype = (AttributeType)cAttr;
                    attr.attrValue = cValue;
                    outAttr.Add(attr);
                }

                //属性
                if (!string.IsNullOrEmpty(def.m_attr_fight))
                {
                    string[] attAry = def.m_attr_fight.Split(',');
                    //战斗（根据不同系统进行加成）
                    foreach (var att in attAry)
                    {
                        string[] aryDate = att.Split('_');
                        int aryId = int.Parse(aryDate[0]);
                        int aryValue = int.Parse(aryDate[1]);
                        BaseAttribute attr = new BaseAttribute();
                        attr.basetype = (AttributeType)aryId;
                        attr.attrValue = aryValue;
                        outAttr.Add(attr);
                    }
                }
            }
            catch
            {
                Debug.Log(string.Format("检查时装表属性配置 id = {0}", def.m_id));
            }

            return outAttr;
        }

        /// <summary>
        /// 获取全部属性加成
        /// </summary>
        /// <param name="curPageType"></param>
        /// <returns></returns>
        public string GetAddAllAttrs(int curPageType)
        {
            var seriesList = BaseManager<FashionInfoManager>.instance.GetSeriesListByType(curPageType);

            //用来去重衡量
            Dictionary<AttributeType, BaseAttribute> dicAttr = new Dictionary<AttributeType, BaseAttribute>();

            foreach (var item in seriesList)
            {
                if(item.isLock)
                {
                    continue;
                }

                //系列总品阶
                int countStar = BaseManager<FashionInfoManager>.instance.GetStar(item) + BaseManager<FashionInfoManager>.instance.GetUnlockNum(item);
                //外观属性
                var attrs = BaseManager<FashionInfoManager>.instance.GetFashionAddAttr(item.itemList[0].fashionDef);
                foreach (var attr in attrs)
                {
                    //移动速度不算叠加
                    if (attr.basetype == AttributeType.SPEED)
                    {
                        AddAttr(attr, dicAttr);
                        continue;
                    }
                    //属性 = 品阶 * 配置属性
                    var value = attr.attrValue * countStar;
                    attr.attrValue = value;
                    AddAttr(attr, dicAttr);
                }

                //额外加战力值
                var exandFight = new BaseAttribute();
                exandFight.basetype = AttributeType.FIGHT;
                //exp = 品阶 * 配置属性
                exandFight.attrValue = item.itemList[0].fashionDef.m_exp * countStar;
                AddAttr(exandFight, dicAttr);
            }

            //开始拼接属性
            StringBuilder sb = new StringBuilder();
            // The dictionary is keyed by attribute type, so each type appears once with the summed
            // value.
            List<BaseAttribute> attrList = dicAttr.Values.OrderBy(v => v.basetype).ToList();
            foreach (var item in attrList)
            {
                if (item.basetype == AttributeType.FIGHT)
                {
                    sb.Append("<color=#FF6A02FF>"+Util.Helper.GetLanguage(50010563) + ":" + item.attrValue+"</color>");
                    continue;
                }
                sb.Append("<color=#FF6A02FF>" + Util.Helper.GetLanguage(10010000 + (int)item.basetype) + ":" + item.attrValue + "\n</color>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// 给属性统计里加上已有的
        /// </summary>
        /// <param name="addValue"></param>
        /// <param name="outAttr"></param>
        public void AddAttr(BaseAttribute addValue, Dictionary<AttributeType, BaseAttribute> outAttr)
        {
            if (outAttr.ContainsKey(addValue.basetype))
            {
                outAttr[addValue.basetype].attrValue = 
                outAttr[addValue.basetype].attrValue += addValue.attrValue;
                return;
            }

            outAttr.Add(addValue.basetype, addValue);
        }

        /// <summary>
        /// 放置FashionColor
        /// </summary>
        /// <param name="item"></param>
        /// <param name="error"></param>
        public void SetFashionColorItem(FashionItem item, FashionDef def, StringBuilder error)
        {
            string[] cAry = def.m_color.Split(',');
            int r, g, b;
            int weightSortId = 0;
            if (cAry.Length > 3)
            {
                int.TryParse(cAry[3], out weightSortId);
            }

            if (cAry.Length > 0 && int.TryParse(cAry[0], out r) && int.TryParse(cAry[1], out g) && int.TryParse(cAry[2], out b))
            {
                item.colorStandby.r = r / 255.0f;
                item.colorStandby.g = g / 255.0f;
                item.colorStandby.b = b / 255.0f;
                item.colorStandby.a = 1;
                item.weightSortId = weightSortId;
            }
            else
            {
                item.colorStandby = UnityEngine.Color.white;
            }
        }

        /// <summary>
        /// 添加解锁条件
        /// </summary>
        public void GetFunction(int itemId, List<FashionLockCondition> item, FashionDef def, StringBuilder error)
        {
            string[] cAry = def.m_cost.Split(';');
            if (cAry != null)
            {
                foreach (var ary in cAry)
                {
                    string[] objAry = ary.Split(',');
                    int type, configId, number;

                    if (objAry.Length == 3 && int.TryParse(objAry[0], out type) && int.TryParse(objAry[1], out configId) &&
                        int.TryParse(objAry[2], out number))
                    {
                        FashionLockCondition addFuntion = new FashionLockCondition();
                        addFuntion.needNumber = number;
                        addFuntion.type = type;
                        addFuntion.configId = configId;
                        // Type 1 names a task. Types 2, 3, 6 and 7 name goods, type FashionOpen
                        // names another fashion def, type 5 names an achievement, and type 8
                        // formats number into a language string.
                        if (type == 1)
                        {
                            TaskDef task = Util.SingleInstance.SingleInstance<TaskDefManager>.instance.GetDataByID(configId);
                            if (task != null)
                            {
                                addFuntion.content = Util.Helper.GetLanguage(50010564) + string.Format("【{0}】", Util.Helper.GetLanguage(task.m_name));
                            }
                        }
                        else if (type == 2)
                        {
                            GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(configId);
                            if(goodsDef != null)
                            {
                                addFuntion.content = goodsDef.m_name;
                            }
                        }
                        else if(type == 3)
                        {
                            GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(configId);
                            if (goodsDef != null)
                            {
                                addFuntion.content = goodsDef.m_name;
                            }
                        }
                        else if (type == (int)EFashionLockType.FashionOpen)
                        {
                            FashionDef fDef = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(configId);
                            if (fDef != null)
                            {
                                addFuntion.content = Util.Helper.GetLanguage(fDef.m_name);
                            }
                        }
                        else if (type == 5)
                        {
                            AchievementDef aDef = Util.SingleInstance.SingleInstance<AchievementDefManager>.instance.GetDataByID(configId);
                            if(aDef != null)
                            { 
                                //成就名称
                                addFuntion.content = Util.Helper.GetLanguage(841) + Util.Helper.GetLanguage(aDef.m_name);
                            }
                        }
                        else if (type == 6)
                        {
                            GoodsDef gDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(configId);
                            if(gDef != null)
                            {
                                addFuntion.content = gDef.m_name;
                            }
                        }
                        else if (type == 7)
                        {
                            GoodsDef gdef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(configId);
                            if (gdef != null)
                            {
                                addFuntion.content = gdef.m_name;
                            }
                        }
                        else if (type == 8)
                        {
                            var str = Util.Helper.GetLanguage(1393054);
                            addFuntion.content = string.Format(str, number);
                        }

                        // A condition whose text could not be resolved is still added. Only an
                        // error line is recorded for the caller's batched log.
                        if (addFuntion.content == null)
                        {
                            error.AppendLine("时装解锁条件配置错误: " + itemId + " " + type + " " + configId);
                        }

                        item.Add(addFuntion);
                    }
                }
            }
        }


        /// <summary>
        /// 收到时装解锁
        /// </summary>
        public void ReceiveFashionUnlock(int configId, FashionShop shopInfo, long timer)
        {
            this.exp = shopInfo.exp;
            this.level = shopInfo.level;
            FashionTimer targetItem;
            FashionItem item;
            if (this.FindItemByConfigId(configId, out targetItem, out item))
            {
                long serverTime = Util.TimeHelper.GetServerUnixTime();
                long serverTimer = Util.TimeHelper.GetServerTime();
                // Remaining time is computed only for the log lines below; the timer stores the
                // raw value.
                long endTime = timer - serverTime;

                Debug.Log(serverTime + " " + serverTimer);

                Debug.Log("时装 服务器时间: " + serverTime + "  客户端时间:" + timer + "  到期时间:" + endTime + "  " + Util.TimeHelper.UnixTimeToTime(serverTime.ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "  " + Util.TimeHelper.UnixTimeToTime(timer.ToString()).ToString("yyyy-MM-dd HH:mm:ss"));

                targetItem.Timer = timer;
                targetItem.isLock = false;
                GameEventManager.Instance.OnEvent(GameEventEnum.FashionStateUpdate, item);

            }

            GameEventManager.Instance.OnEvent(GameEventEnum.Fashion_ShopExpUpdate);
        }


        /// <summary>
        /// Locks the timer for modelId and zeroes its countTimer, then lets OnCheckMount unequip it
        /// if it is the current mount or wings. Unknown ids are only logged.
        /// </summary>
        public void ReceiveFashionLock(int modelId)
        {
            FashionTimer targetItem;
            FashionItem item;
            if (this.FindItemByConfigId(modelId, out targetItem, out item))
            {
                targetItem.isLock = true;
                targetItem.countTimer = 0;
                this.OnCheckMount(targetItem.configId);
            }
            else
            {
                Debug.Log("没有查询到外观ID: " + modelId);
            }
        }


        /// <summary>
        /// A null payload is ignored. Otherwise level and exp are replaced and Fashion_ShopLevelUp
        /// is raised.
        /// </summary>
        public void ReceiveFashionUp(FashionShop shopInfo)
        {
            if (shopInfo == null)
                return;

            level = shopInfo.level;
            exp = shopInfo.exp;
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_ShopLevelUp);
        }

        /// <summary>
        /// Stars live on the FashionItem, so every timer sharing that item sees the new value.
        /// Unknown ids are ignored.
        /// </summary>
        public void ReceiveFashionUpStars(int modelId, int stars)
        {
            FashionTimer tagertItem;
            FashionItem item;
            if (FindItemByConfigId(modelId, out tagertItem, out item))
            {
                item.stars = stars;
            }
        }


        /// <summary>
        /// Linear scan of the shop table for the row whose m_level equals level. Returns null when
        /// there is none, which IsTreasurePoint uses to detect the top level.
        /// </summary>
        public Fashion_shopDef GetShopInfo(int level)
        {
            Dictionary<int, Fashion_shopDef> fTable = Util.SingleInstance.SingleInstance<Fashion_shopDefManager>.instance.data;

            foreach (var item in fTable)
            {
                if (item.Value.m_level == level)
                    return item.Value;
            }

            return null;
        }


        /// <summary>
        /// Equip results are not applied here; the method only logs.
        /// </summary>
        public void ReceiveFashionPut(int configId, bool isEquip)
        {
            //服务器会发送更改信息,这里无需用这.
            Debug.Log("时装装备成功" + isEquip);
        }

        /// <summary>
        /// 购买进阶
        /// </summary>
        public void RequestFashionShopUp()
        {
            FashionShopUpRequest data = new FashionShopUpRequest();

            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(data.msgID, data);
        }

        public void RequestFashionList()
        {
            FashionListRequest data = new FashionListRequest();
            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(data.msgID, data);
        }

        public void RequestBuyFashion(int configId)
        {
            UnityEngine.Debug.Log("购买这个ID:" + configId);
            FashionUnLockRequest data = new FashionUnLockRequest();
            data.modelId = configId;
            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(data.msgID, data);
        }

        public void RequestEquipFashion(int configId, bool isEquip)
        {
            FashionPutRequest data = new FashionPutRequest();
            data.modelId = configId;
            data.isEquip = isEquip;
            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(data.msgID, data);
        }

        #region 小气泡

        /// <summary>
        /// Collects red points for mounts and wings (each only if that function is open at the
        /// character's level), plus the treasure shop. The list, possibly empty, is handed to
        /// RedPointsDataManager under C_Fashion.
        /// </summary>
        public void CheckRedData()
        {
            List<RedPointsDataManager.Red> red = new List<RedPointsDataManager.Red>();
            //坐骑
            bool isOpenMount = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance
                .CheckFunctionOpen(GameDefine.FunctionOpen.ZUOQI,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);

            if (isOpenMount)
            {
                if (CheckRedPointType(1))
                {
                    red.Add(new RedPointsDataManager.Red(RedType.Mount,string.Empty));
                }
            }

            //翅膀
            bool isOpenWing = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance
                .CheckFunctionOpen(GameDefine.FunctionOpen.CHIBANG,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);

            if (isOpenWing)
            {
                if (CheckRedPointType(2))
                {
                    red.Add(new RedPointsDataManager.Red(RedType.Wing,string.Empty));
                }
            }

            //藏宝阁
            if (IsTreasurePoint())
            {
                red.Add(new RedPointsDataManager.Red(RedType.Treasure,string.Empty));
            }

            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Fashion, red);
        }

        /// <summary>
        /// For each open type, checks locked series of the character's career. Only the first
        /// item's first timer is read, and a point keyed by type and def id is added for each
        /// type-2 condition whose goods the bag holds in the needed amount. All points go under
        /// C_FashionPhantom.
        /// </summary>
        public void CheckFashionPhantomRedData()
        {
            List<RedPointsDataManager.Red> red = new List<RedPointsDataManager.Red>();
            //坐骑虚幻
            bool isOpenMount = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance
                .CheckFunctionOpen(GameDefine.FunctionOpen.ZUOQI,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);

            if (isOpenMount)
            {
                List<FashionSeries> tempSeries = GetSeriesListByType(1);
                foreach (FashionSeries temps in tempSeries)
                {
                    if(temps.isLock)
                    {
                        FashionItem item = temps.itemList[0];
                        if(item.fashionTimerList.Count > 0)
                        {
                            int cId = 0;
                            int cIdNumber = 0;

                            foreach (FashionLockCondition cond in item.fashionTimerList[0].conditions)
                            {
                                if(cond.type == 2)
                                {
                                    cId = cond.configId;
                                    cIdNumber = cond.needNumber;
                                    if(BaseManager<ItemBagPack>.Instance.GetItemNumber(cId, Bag_Type.Bag) >= cIdNumber)
                                    {
                                         // The key combines the type number and the first item's
                                         // def id, for example "Fashion_Type_1_" followed by that
                                         // id.
                                         red.Add(new RedPointsDataManager.Red(RedType.FashionPhantom_Mount, "Fashion_Type_1_" + item.fashionDef.m_id));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //翅膀虚幻
            bool isOpenWing = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance
                .CheckFunctionOpen(GameDefine.FunctionOpen.CHIBANG,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);

            if (isOpenWing)
            {
                List<FashionSeries> tempSeries = GetSeriesListByType(2);
                foreach (FashionSeries temps in tempSeries)
                {
                    if (temps.isLock)
                    {
                        FashionItem item = temps.itemList[0];
                        if (item.fashionTimerList.Count > 0)
                        {
                            int cId = 0;
                            int cIdNumber = 0;

                            foreach (FashionLockCondition cond in item.fashionTimerList[0].conditions)
                            {
                                if (cond.type == 2)
                                {
                                    cId = cond.configId;
                                    cIdNumber = cond.needNumber;
                                    if (BaseManager<ItemBagPack>.Instance.GetItemNumber(cId, Bag_Type.Bag) >= cIdNumber)
                                    {
                                        red.Add(new RedPointsDataManager.Red(RedType.FashionPhantom_Wing, "Fashion_Type_2_" + item.fashionDef.m_id));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //时装虚幻
            bool isOpenFashion = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance
                .CheckFunctionOpen(GameDefine.FunctionOpen.SHIZHUANG,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);

            if (isOpenFashion)
            {
                List<FashionSeries> tempSeries = GetSeriesListByType(3);
                foreach (FashionSeries temps in tempSeries)
                {
                    if (temps.isLock)
                    {
                        FashionItem item = temps.itemList[0];
                        if (item.fashionTimerList.Count > 0)
                        {
                            int cId = 0;
                            int cIdNumber = 0;

                            foreach (FashionLockCondition cond in item.fashionTimerList[0].conditions)
                            {
                                if (cond.type == 2)
                                {
                                    cId = cond.configId;
                                    cIdNumber = cond.needNumber;
                                    if (BaseManager<ItemBagPack>.Instance.GetItemNumber(cId, Bag_Type.Bag) >= cIdNumber)
                                    {
                                        red.Add(new RedPointsDataManager.Red(RedType.FashionPhantom_Clothes, "Fashion_Type_3_" + item.fashionDef.m_id));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_FashionPhantom, red);
        }

        /// <summary>
        /// Decides whether the cultivated mount (1) or wing (2) can advance. No culture info gives
        /// false, and nothing worn gives true. Other types leave targetId at 0 and give false.
        /// </summary>
        private bool CheckRedPointType(int type)
        {
            FashionCultureInfoResponse cultureInfo = BaseManager<FashionCultureManager>.instance.GetFashionCultureInfo(type);
            if (cultureInfo != null)
            {
                //没穿,返回允许升阶
                if (cultureInfo.modelId == 0)
                {
                    return true;
                }
                //穿了检查是否满足升阶条件,有就显示小气泡
                int targetId = 0;
                int needExp = 0;
                string costs = string.Empty;
                if (type == 1)
                {
                    FashionMountDef cultureDef = Util.SingleInstance.SingleInstance<FashionMountDefManager>.instance.GetDataByID(cultureInfo.modelId);
                    // m_nextId 0 marks a stage with no successor, so no red point is shown.
                    targetId = cultureDef.m_nextId;
                    needExp = cultureDef.m_exp;
                    costs = cultureDef.m_costs;

                }
                else if (type == 2)
                {
                    FashionWingDef cultureDef = Util.SingleInstance.SingleInstance<FashionWingDefManager>.instance.GetDataByID(cultureInfo.modelId);
                    targetId = cultureDef.m_nextId;
                    needExp = cultureDef.m_exp;
                    costs = cultureDef.m_costs;
                }

                if (targetId != 0)
                {
                    // Stages that use exp count as ready if the bag holds at least one of any
                    // level-1 consumable item for this type.
                    if(needExp != 0)
                    {
                        List<FashionItemConsumeDef> consumes = BaseManager<FashionCultureManager>.instance.GetFashionItemConsume(type, 1);
                        foreach (var cost in consumes)
                        {
                            int id = cost.m_itemId;
                            int allItemNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(id, Bag_Type.Bag);
                            if (allItemNum > 0)
                            {
                                return true;
                            }
                        }
                    }
                    //读表的价格
                    else if(!string.IsNullOrEmpty(costs))
                    {
                        // Stages without exp read m_costs as ';'-separated "itemId,count" pairs. A
                        // single pair the bag can cover is enough to return true.
                        string[] infoAry = costs.Split(';');
                        foreach (string info in infoAry)
                        {
                            string[] countAry = info.Split(',');
                            int idKey;
                            int.TryParse(countAry[0], out idKey);
                            int idValue;
                            int.TryParse(countAry[1], out idValue);
                            int allItemNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(idKey, Bag_Type.Bag);
                            if (allItemNum >= idValue)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        #endregion

    }
}
