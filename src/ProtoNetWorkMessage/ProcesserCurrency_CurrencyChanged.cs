/*
 * Applies a batch of currency changes: for each item it reads the stored amount, raises
 * Currency_ChangedType with the type and the difference, then stores the new amount; one
 * Currency_Changed follows the whole batch.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
using UIFrameWork;

namespace ProtoNetWorkMessage 
{
    public class ProcesserCurrency_CurrencyChanged : ProcesserBase<PlayerCurrencyChangeListResponse, ProcesserCurrency_CurrencyChanged>
    {
        public const int ID = 205106;

        public ProcesserCurrency_CurrencyChanged()
        {

        }
        public override void process()
        {
            for (int i = 0; i < m_ProtoObj.item.Count; i++)
            {
                ProtoMessage.CurrencyItem item = m_ProtoObj.item[i];
                // Read before ChangeCurrency so the event carries new minus old: stored 100 and
                // currentValue 130 gives +30, while a drop to 80 gives -20.
                long value = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(item.type);
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Currency_ChangedType, item.type, item.currentValue - value);
                BaseManager<CurrencyManager>.Instance.ChangeCurrency((int)item.type, item.currentValue);
            }
            // Raised once after the loop, even when the item list is empty.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Currency_Changed);
             

        }
    }
}
