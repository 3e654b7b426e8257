/*
 * Turns an alert into a floating tip. It looks up the item definition by itemID and formats
 * localized string 603 with the item name and needNum, then raises MoveTips.
 */
namespace ProtoNetWorkMessage
{
    using ProtoMessage;
    using Util.Network.NetWorkMessage;
    using UI;
    using Util;
    using Game;

    /// <summary>
    /// 自动弹框消息341
    /// </summary>
    public class ProcesserResAlertMessage : ProcesserBase<ResAlertMessage, ProcesserResAlertMessage>
    {
        public const int ID = 201106;
        public override void process()
        {
            string msg = string.Empty;

            GoodsDef _goods = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(m_ProtoObj.itemID);
            // The item name fills {0} and needNum fills {1}.
            msg = string.Format(Util.Helper.GetLanguage(603), _goods.m_name, m_ProtoObj.needNum);

            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, msg);
        }
    }
}
