/*
 * Runs a configurable state machine from the BSRConf text. Run loads the intervals, custom
 * parameters, transitions and state names, then starts loading the state scripts and the condition
 * script. Update stays idle while either loading flag is set. After that, each check interval the
 * transitions pick a target state, and each execute interval the current state's Execute runs.
 */
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;
using Util.SingleInstance;
using Util;
using Util.Resources;
using XLua;
using ProtoMessage;
using Random = UnityEngine.Random;

namespace BSR
{
    public class BSRGamePlayController : MonoSingleInstanceDontDestroy<BSRGamePlayController>
    {
        /// <summary>
        /// 检测间隔 单位：秒
        /// </summary>
        private double checkInterval = 1;

        /// <summary>
        /// 执行间隔 单位：秒
        /// </summary>
        private double executeInterval = 1;

        private BSRStateMachine bsrStateMachine;

        private bool isStateLoading = false;

        private bool isConditionLoading = false;

        /// <summary>
        /// 转换列表
        /// </summary>
        private List<BSRTransition> transitionList = new List<BSRTransition>();

        private double executePassTime = 0;

        /// <summary>
        /// 记录时间
        /// </summary>
        private double checkPassTime = 0;

        public string Account
        {
            // Each read builds a new value: the first five characters of a fresh GUID string
            // followed by a number from 0 to 9999, for example "3f2a91234".
            get => $"{Guid.NewGuid().ToString().Remove(5, Guid.NewGuid().ToString().Length-5)}{Random.Range(0,10000)}";
            private set
            {
                
            }
        }

        public void Run()
        {
            isStateLoading = true;
            isConditionLoading = true;
            InitConfigJsonFile("BSRConf");
        }

        /// <summary>
        /// 初始化配置表
        /// </summary>
        private void InitConfigJsonFile(string path)
        {
            ResourceManager.instance.LoadText(path, ts =>
            {
                JsonData objConf = JsonMapper.ToObject(ts.text);
                //检测间隔
                checkInterval = double.Parse(objConf["CheckInterval"].ToString());
                //执行间隔
                executeInterval = double.Parse(objConf["ExecuteInterval"].ToString());
                //自定义参数
                BSRConditionUtility.LoadCustomParam(JsonMapper.ToJson(objConf["CustomParam"]));
                // Clears earlier transitions so a repeated Run doesn't stack them. Each entry
                // becomes a BSRTransition, which parses its own JSON.
                transitionList.Clear();
                JsonData objTransList = objConf["Translations"];
                for (int i = 0; i < objTransList.Count; i++)
                {
                    BSRTransition trans = new BSRTransition(JsonMapper.ToJson(objTransList[i]));
                    transitionList.Add(trans);
                }
                List<string> stateList = new List<string>();
                JsonData objStateList = objConf["StateList"];
                foreach (var item in objStateList)
                {
                    stateList.Add(item.ToString());
                }
                bsrStateMachine = new BSRStateMachine();
                bsrStateMachine.InitWithStateList(stateList, () =>
                {
                    isStateLoading = false;
                });

                // The condition script loads after LoadCustomParam above. Its flag is cleared even
                // when the text is missing, which leaves lookups to the custom parameters alone.
                ResourceManager.instance.LoadText($"LuaBSRConditionUtility", textAsset =>
                {
                    if (textAsset != null)
                    {
                        BSRConditionUtility.LoadScript(textAsset.text);
                    }

                    isConditionLoading = false;
                }, true);
            }, true);
        }

        /// <summary>
        /// 更新状态机
        /// </summary>
        private void UpdateBSRStateMachine()
        {
            int curTransPriority = 0;
            string stateTo = string.Empty;
            checkPassTime += Time.deltaTime;
            if (checkPassTime >= checkInterval)
            {
                checkPassTime = 0;
                // Each passing transition whose priority is at least the best so far replaces it,
                // so higher priority wins and ties go to the later entry. For example, passing
                // priorities 2, 5, 5 select the third. Because the search starts from 0, negative
                // priorities never pass.
                foreach (var trans in transitionList)
                {
                    if (trans.Check(curTransPriority, bsrStateMachine.GetCurStateName(), out string stateToTmp))
                    {
                        stateTo = stateToTmp;
                        curTransPriority = trans.Priority;
                    }
                }

                if (!string.IsNullOrEmpty(stateTo))
                {
                    bsrStateMachine.ChangeState(stateTo);
                    // Sets the execute timer to 80% of its interval, so the new state first
                    // executes about 0.2 intervals later: 0.2 s with an interval of 1.
                    executePassTime = executeInterval * 0.8;
                }
            }

            executePassTime += Time.deltaTime;
            if (executePassTime >= executeInterval)
            {
                executePassTime = 0;
                bsrStateMachine.Execute();
            }
        }

        private void Update()
        {
            if (isConditionLoading || isStateLoading)
            {
                return;
            }

            UpdateBSRStateMachine();
        }
    }
}
