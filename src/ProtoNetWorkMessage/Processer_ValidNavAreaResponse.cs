/*
 * Ties the valid nav area message to a handler whose process method is empty, so receiving it
 * changes nothing on the client.
 */
using ProtoMessage;
using ProtoNetWorkMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.Network.NetWorkMessage;
using UnityEngine.SceneManagement;
using Game;
using SingleMode;
using UnityEngine.AI;

namespace ProtoNetWorkMessage
{
    public class Processer_ValidNavAreaResponse : ProcesserBase<ValidNavAreaResponse, Processer_ValidNavAreaResponse>
    {
        public const int ID = 214022;

        public override void process()
        {
        }
    }
}
