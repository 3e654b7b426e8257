/*
 * Updates the stored open function ids and shows a tips panel for each newly opened one. New ids
 * are those in the message but not in the stored OpenIDs. While OpenIDs is still null, no tips are
 * shown and the list is only stored.
 */
using System;
using System.Linq;
using Game;
using UIFrameWork;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 功能开放返回
    /// </summary>
    public class Processer_FunctionListResponse : ProcesserBase<FunctionListResponse, Processer_FunctionListResponse>
    {
        public const Int32 ID = 231001;

        public override void process()
        {
            if (BaseManager<OpenFunctionData>.Instance.OpenIDs != null)
            {
                // Except yields distinct ids only; for example, stored {1,2} and received {2,3,3}
                // yield just 3.
                var popIDs = m_ProtoObj.ids.Except(BaseManager<OpenFunctionData>.Instance.OpenIDs);
                foreach (var openID in popIDs)
                {
                    var def = SingleInstance<OpenFunctionDefManager>.Instance.GetDataByID(openID);
                    if (def == null)
                    {
                        // An id with no definition is logged and skipped, and the other ids are
                        // still shown.
                        Debug.LogWarning($"没有id={openID}的功能");
                        continue;
                    }
                    UIManager.Instance.ShowUI("ui_function_open_tips", def);
                }
            }

            // Replaces the stored list outright, so ids missing from this message drop out as
            // well.
            BaseManager<OpenFunctionData>.Instance.OpenIDs = m_ProtoObj.ids;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OpenFunction);
        }
    }
}
