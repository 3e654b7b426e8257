/*
 * Name plate for an NPC with an optional challenge line, a countdown and a row of task symbols.
 * Setting Name resets the plate to the name alone. SetMoZu shows the challenge texts and drives a
 * one-second countdown chained through coroutines. SetSymbol shows at most one of the first four
 * symbols, chosen from the task list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIFrameWork;
using Util;

namespace Game
{
    public class HUDNPC : HUDBase
    {
        [SerializeField]
        private TextMesh m_name;
        [SerializeField]
        private TextMesh textLimitTime;
        [SerializeField]
        private TextMesh textChallenge;

        [SerializeField]
        private GameObject[] m_symbols;

        public string Name
        {
            set
            {
                textChallenge.gameObject.SetActive(false);
                textLimitTime.gameObject.SetActive(false);
                m_name.text = value;
                SetEnable();
            }
        }

        public void SetMoZu(int time)
        {
            textChallenge.gameObject.SetActive(true);
            textLimitTime.gameObject.SetActive(true);

           // time is an absolute Unix time in seconds. A positive value still in the future starts
           // the countdown, while a past one only activates both texts and leaves their contents
           // unchanged.
           if(time > 0)
            {
                int leftTime = time - TimeHelper.UnixTime();
                if(leftTime > 0)
                {
                    textChallenge.text = "正在被挑战";
                    // Stopping all coroutines first ends any countdown chain already running
                    // before the new one starts.
                    StopAllCoroutines();
                    StartCoroutine(CountDown(leftTime));
                }
            }
            else
            {
                StopAllCoroutines();
                textChallenge.text = "点击开启挑战";
                textLimitTime.text = string.Empty;              
            }
        }

        /// <summary>
        /// Shows the remaining seconds, waits one second, then starts itself again with one second
        /// less. For example, 3 shows 3, 2, 1, 0 and then clears about four seconds after starting.
        /// </summary>
        IEnumerator CountDown(int duration)
        {
            textLimitTime.text = TimeHelper.SecondToMinString(duration);
            yield return new WaitForSeconds(1.0f);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
                textLimitTime.text = string.Empty;
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }       
        }

        private void Awake()
        {
            SetColor(m_name, GameDefine.COLOR_HUDNPC);
        }

        public void SetEnable()
        {
            foreach (var item in m_symbols)
            {
                item.SetActive(false);
            }
        }

        public void SetSymbol(List<Task> taskList)
        {
            // nextTask 5 matches none of the indices 0 to 3, so every symbol stays hidden when no
            // task qualifies.
            int isSet = 0;
            int count = 0;
            if (taskList != null)
            {
                count = taskList.Count;
            }

            int nextTask = 5;

            for (int i = 0; i < count; i++)
            {
                Task task = taskList[i];
                // A task counts as finished when it is completed, or when it is received and has a
                // dialogue target. Later matching tasks overwrite earlier ones, except that a
                // finished main task stops the scan and wins.
                if (task.State == ProtoMessage.Task_State.Completed ||
                    (task.State == ProtoMessage.Task_State.Received && task.TargetType == ProtoMessage.Task_Detai_Type.PLAYER_DIALOGUE))
                {
                    if (task.Type == ProtoMessage.Task_Type.Main || task.Type == ProtoMessage.Task_Type.Feeder)
                    {
                        nextTask = 1;
                    }
                    else
                    {
                        nextTask = 3;
                    }

                    if (task.Type == ProtoMessage.Task_Type.Main)
                    {
                        break;
                    }
                }
                else if (task.State == 0)
                {
                    if (task.Type == ProtoMessage.Task_Type.Main || task.Type == ProtoMessage.Task_Type.Feeder)
                    {
                        nextTask = 0;
                    }
                    else
                    {
                        nextTask = 2;
                    }
                }
            }

            isSet = nextTask;

            // Only the first four symbols are toggled, so m_symbols needs at least four entries.
            for (int i = 0; i < 4; i++)
            {
                if (i == isSet)
                {
                    m_symbols[i].SetActive(true);
                }
                else
                {
                    m_symbols[i].SetActive(false);
                }
            }
        }
    }
}
