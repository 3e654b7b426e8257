/*
 * Models wearable appearance items in three levels: a series groups items, and each item groups
 * timed variants, one per config id. Equip and lock state roll upward. A variant is equipped when
 * its config id matches the main character's current fashion, wings or mount id. An item is
 * equipped when any of its variants is, and a series when any of its items is. An item counts as
 * locked only when every variant is locked, and a series only when every item is. Items sort by
 * weight and series by slot index.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoMessage;


namespace Game
{
    public class FashionTimer
    {
        /// <summary>
        /// Duration kind of this variant, read together with lastTimerType and the unlock
        /// conditions below.
        /// </summary>
        public EFashionTimerType timerType = EFashionTimerType.DaySeven;

        public List<FashionLockCondition> conditions = new List<FashionLockCondition>();
        public EFashionTimerType lastTimerType = EFashionTimerType.None; 
        

        public string itemDesc;
        public string itemAddDesc;
        public int configId;
        public string itemName;
        public bool isLock;
        private long timer;
        public long countTimer;
        /// <summary>
        /// Picks which equipped slot on the main character to compare by item type. Aircraft and
        /// wing both use the Wings slot, and any other type returns false.
        /// </summary>
        public bool IsEquip
        {
            get
            {
                bool isEquip = false;
                if (type == Item_MainType.FASHION)
                {
                    if (MainCharacterBase.instance.mInfo.Fashion == configId)
                    {
                        isEquip = true;
                    }
                }
                else if (type == Item_MainType.AIRCRAFT 
                    || type == Item_MainType.WING)
                {
                    if (MainCharacterBase.instance.mInfo.Wings == configId)
                    {
                        isEquip = true;
                    }
                }
                else if (type == Item_MainType.MOUNTS)
                {
                    if (MainCharacterBase.instance.mInfo.Mount == configId)
                    {
                        isEquip = true;
                    }
                }
                return isEquip;
            }
        }
        /// <summary>
        /// Writing this also resets countTimer to the same value, so countTimer starts from the set
        /// value and can then be changed on its own.
        /// </summary>
        public long Timer
        {
            get
            {
                return timer;
            }
            set
            {
                timer = value;
                countTimer = value;
            }

        }
        public Item_MainType type;
    }

    public class FashionItem : System.IComparable<FashionItem>
    {
        public Color colorStandby;
        public FashionDef fashionDef;
        public List<FashionTimer> fashionTimerList = new List<FashionTimer>();
        public int stars;
        public string color;
        public int weightSortId;
        /// <summary>
        /// Cache for ConfigIdStr, where an empty value means it has not been built yet.
        /// </summary>
        private string configIdStr = string.Empty;
        public Item_MainType type;
        public int career;
        /// <summary>
        /// Joins each variant's config id followed by a space, so ids 101 and 102 give "101 102 ".
        /// The result is stored on the first read that yields a non-empty string and is returned as
        /// is on later reads. An empty variant list yields an empty string, which is rebuilt on
        /// each read.
        /// </summary>
        public string ConfigIdStr
        {
            get
            {
                if (!string.IsNullOrEmpty(configIdStr))
                {
                    return configIdStr;
                }
                string _configIdStr = string.Empty;
                foreach (var fashionTimer in fashionTimerList)
                {
                    _configIdStr += fashionTimer.configId + " ";
                }
                configIdStr = _configIdStr;

                return configIdStr;
            }
        }

        /// <summary>
        /// Weight used by CompareTo, so sorting puts lower weightSortId values first.
        /// </summary>
        public float SortRating
        {
            get {  return weightSortId; }
        }

        /// <summary>
        /// Same slot mapping as FashionTimer.IsEquip, but it matches the equipped id against every
        /// variant through InId.
        /// </summary>
        public bool IsEquip
        {
            get
            {
                bool isEquip = false;
                if (type == Item_MainType.FASHION)
                {
                    if (InId(MainCharacterBase.instance.mInfo.Fashion))
                    {
                        isEquip = true;
                    }
                }
                else if (type == Item_MainType.AIRCRAFT
                    || type == Item_MainType.WING)
                {
                    if (InId(MainCharacterBase.instance.mInfo.Wings))
                    {
                        isEquip = true;
                    }
                }
                else if (type == Item_MainType.MOUNTS)
                {
                    if (InId(MainCharacterBase.instance.mInfo.Mount))
                    {
                        isEquip = true;
                    }
                }
                return isEquip;
            }
        }

        /// <summary>
        /// Returns false at the first unlocked variant. An item with no variants counts as locked.
        /// </summary>
        public bool IsLock
        {
            get
            {
                foreach(var timer in fashionTimerList)
                {
                    if(!timer.isLock)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public int CompareTo(FashionItem other)
        {
            return SortRating.CompareTo(other.SortRating);
        }

        /// <summary>
        /// Linear scan over the variants' config ids. Equip checks use it to see whether a given id
        /// belongs to this item.
        /// </summary>
        public bool InId(int id)
        {
            foreach(var timer in fashionTimerList)
            {
                if(timer.configId == id)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class FashionSeries : System.IComparable<FashionSeries>
    {
        public int slotIndex;
        public List<FashionItem> itemList = new List<FashionItem>();
        public string iconName;
        public int career;
        public Item_MainType type;
        /// <summary>
        /// Stays true unless some item is unlocked, so an empty series reads as locked.
        /// </summary>
        public bool isLock
        {
            get
            {
                bool locked = true;

                foreach (var item in itemList)
                {
                    if (!item.IsLock)
                    {
                        locked = false;
                        break;
                    }
                }

                return locked;
            }
        }

        /// <summary>
        /// True as soon as any item reports equipped, and false for an empty series.
        /// </summary>
        public bool isEquip
        {
            get
            {
                bool equip = false;

                foreach(var item in itemList)
                {
                    if(item.IsEquip)
                    {
                        equip = true;
                        break;
                    }
                }

                return equip;
            }
        }
        /// <summary>
        /// Series order follows slotIndex in ascending order.
        /// </summary>
        public int SortRating
        {
            get
            {
                return slotIndex;
            }
        }
        public int CompareTo(FashionSeries other)
        {
            return SortRating.CompareTo(other.SortRating);
        }
    }
    /// <summary>
    /// Holds the fashion, mount and wings ids to preview, each starting at 0.
    /// </summary>
    public class FashionPreview
    {
        public int fashionId=0;
        public int mountId=0;
        public int wingsId=0;
    }
}
