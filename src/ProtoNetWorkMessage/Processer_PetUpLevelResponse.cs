/*
 * Declares the processer for the pet level-up reply. Its process body is empty, so the reply
 * changes nothing.
 */
using System;
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 宝宝升级返回
    /// </summary>
    public class Processer_PetUpLevelResponse : ProcesserBase<PetUpLevelResponse, Processer_PetUpLevelResponse>
    {
        public const Int32 ID = 235101;
        public override void process()
        {
        }
    }
}
