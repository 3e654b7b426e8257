/*
 * Shows a MoveTips message built from a localized string fetched through Helper.GetLanguage. The
 * reply's content is not read, so every reply shows the same text.
 */
using System;
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 宝宝默认加点设置返回
    /// </summary>
    public class Processer_PetAttributePointDefaultSaveResponse : ProcesserBase<PetAttributePointDefaultSaveResponse, Processer_PetAttributePointDefaultSaveResponse>
    {
        public const Int32 ID = 235129;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010545));
        }
    }
}
