/*
 * Describes one edge of the state machine, parsed from JSON with from, to, priority and a
 * condition array of expression strings. Check reports the target state when four things hold: the
 * edge leaves the current state (or any state, via AnyOne), it leads to a different state, it
 * ranks at least as high as the best found so far, and all its conditions hold.
 */
using System.Collections.Generic;
using LitJson;
using System.Linq;
using System;
using UnityEngine;
using Util.SingleInstance;
using Util;
using Util.Resources;
using XLua;
using ProtoMessage;

namespace BSR
{
    public class BSRTransition
    {
        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority { get; private set; }

        /// <summary>
        /// 转换前状态
        /// </summary>
        private string stateFrom;

        /// <summary>
        /// 转换后状态
        /// </summary>
        private string stateTo;

        /// <summary>
        /// 条件列表
        /// </summary>
        private List<BSRCondition> conditionList = new List<BSRCondition>();

        public BSRTransition(string json)
        {
            JsonData objTrans = JsonMapper.ToObject(json);
            stateFrom = objTrans["from"].ToString();
            stateTo = objTrans["to"].ToString();
            Priority = int.Parse(objTrans["priority"].ToString());
            JsonData objConditionList = objTrans["condition"];

            conditionList.Clear();
            for (int i = 0; i < objConditionList.Count; i++)
            {
                BSRCondition condition = new BSRCondition(objConditionList[i].ToString());
                conditionList.Add(condition);
            }
        }

        /// <summary>
        /// 检查转换是否满足条件
        /// </summary>
        /// <returns>是否满足条件</returns>
        public bool Check(int curPriority, string curState, out string targetState)
        {
            bool isPass = false;
            targetState = null;
            // Example: a transition from "AnyOne" to "Fight" can pass in state Idle but not in
            // Fight, since the target must differ.
            if (stateFrom.Equals(curState) || stateFrom.Equals("AnyOne"))
            {
                if (!stateTo.Equals(curState))
                {
                    // Equal priority passes, which lets a later transition of the same rank
                    // replace an earlier one.
                    if (curPriority <= Priority)
                    {
                        bool isOK = true;
                        // Stops at the first failing condition, so later tags aren't looked up. An
                        // empty condition list always passes.
                        foreach (var condition in conditionList)
                        {
                            if (!condition.Check())
                            {
                                isOK = false;
                                break;
                            }
                        }

                        if (isOK)
                        {
                            targetState = stateTo;
                            isPass = true;
                        }
                    }
                }
            }

            return isPass;
        }
    }
}
