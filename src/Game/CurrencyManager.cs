/*
 * Stores currency amounts by numeric type ID and plays a pickup sound when some types go up.
 * ChangeCurrency sets absolute values rather than adding to them. The gold, silver, ingot and
 * strengthenValue properties are separate from the dictionary.
 */
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network;
using UnityEngine;

namespace Game
{
    public class CurrencyItem
    {
        public int typeId { get; set; }
        public long value { get; set; }
        public long valueLimit { get; set; }
        public string typeName { get; set; }

        public string iconName { get; set; }
    }

    public class CurrencyManager : Util.BaseManager<CurrencyManager>
    {
        private Dictionary<int, long> currencyItems = new Dictionary<int, long>();
        public int gold { get; set; }
        public int silver { get; set; }
        public int ingot { get; set; }
        public int strengthenValue { get; set; }
        public bool IsExist(int type)
        {
            return currencyItems.ContainsKey(type);
        }

        public void ChangeCurrency(int type, long value)
        {
            // The first value received for a type is stored silently. Later values play a sound
            // only when they are higher than the stored amount, and the new value then replaces
            // the old one.
            if (currencyItems.ContainsKey(type))
            {
                if (value > currencyItems[type])
                {
                    if (type == 2000002 || type == 2000001 || type == 2000003 || type == 2000006)
                    {
                        AudioHelper.PlaySFXOneShot(AudioOneShotEvent.获取银币);
                    }

                    if (type == 2000004 || type == 2000005 || type == 2000011)
                    {
                        AudioHelper.PlaySFXOneShot(AudioOneShotEvent.修元获取);
                    }
                }

                currencyItems[type] = value;
            }
            else
            {
                currencyItems.Add(type, value);
            }
        }


        /// <summary>
        /// A type never received reads as 0.
        /// </summary>
        public long GetCurrencyByType(int type)
        {
            long value = 0;
            currencyItems.TryGetValue(type, out value);
            return value;
        }

        /// <summary>
        /// The enum overload casts to int and uses the same dictionary.
        /// </summary>
        public long GetCurrencyByType(Currency_Type type)
        {
            return GetCurrencyByType((int)type);
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public override void Init()
        {
        }
    }
}
