/*
 * Holds named states, loads one Lua script per state name, and switches between them, exiting the
 * old state before entering the new one. Once every load has reported back, whether found or not,
 * it enters Idle and calls the completion callback. Execute forwards to the current state.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Util.SingleInstance;
using Util;
using Util.Resources;
using XLua;
using ProtoMessage;

namespace BSR
{
    /// <summary>
    /// 状态机
    /// </summary>
    public class BSRStateMachine
    {
        /// <summary>
        /// 状态表
        /// </summary>
        private Dictionary<string, BSRState> dicState;

        /// <summary>
        /// 当前状态
        /// </summary>
        private BSRState curState;

        /// <summary>
        /// 脚本加载计数器
        /// </summary>
        private int loadCount = 0;

        public BSRStateMachine()
        {
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        /// <param name="stateList">传入的状态列表</param>
        public void InitWithStateList(List<string> stateList, Action loadover)
        {
            curState = null;
            dicState = new Dictionary<string, BSRState>();
            foreach (var stateName in stateList)
            {
                string scriptName = "LuaBSRState" + stateName;
                // Scripts are looked up as LuaBSRState plus the name. A missing text is counted
                // but skipped, and a repeated name makes Dictionary.Add throw. With an empty list
                // no load runs and loadover is never called.
                ResourceManager.instance.LoadText(scriptName, (TextAsset textAsset) =>
                {
                    loadCount++;
                    if (textAsset != null)
                    {
                        BSRState state = new BSRState(stateName, textAsset.text);
                        dicState.Add(stateName, state);
                    }

                    if (loadCount >= stateList.Count)
                    {
                        // Requires a loaded state named Idle. Without it, ChangeState only logs
                        // and the machine has no current state, so Execute does nothing.
                        ChangeState("Idle");
                        if (loadover != null)
                        {
                            loadover();
                        }
                    }
                }, true);
            }
        }

        /// <summary>
        /// 转换状态
        /// </summary>
        /// <param name="targetState">目标状态</param>
        public void ChangeState(string targetState)
        {
            // An unknown name leaves the current state running. Re-entering the current name is
            // allowed here; transitions filter that case out.
            if (dicState.ContainsKey(targetState))
            {
                if (curState != null)
                {
                    curState.Exit();
                }
                curState = dicState[targetState];
                curState.Enter();
            }
            else
            {
                Debug.Log(string.Format("未找到StateName={0}的机器人状态", targetState));
            }
        }

        /// <summary>
        /// 获取当前状态名
        /// </summary>
        public string GetCurStateName()
        {
            if (curState != null)
            {
                return curState.stateName;
            }
            return string.Empty;
        }

        public void Execute()
        {
            if (curState != null)
            {
                curState.Execute();
            }
        }
    }
}
