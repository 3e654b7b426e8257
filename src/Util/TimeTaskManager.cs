/*
 * Holds delayed calls in a list. Update, called from outside once a frame, scans it in order and
 * removes each task that is due or cancelled, running it only if it is still in use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// A delayed call. NoUse cancels it before it runs.
    /// </summary>
    public class TimeTask
    {
        public Action action;
        public float runTime;
        public bool isUse = true;

        public void NoUse()
        {
            isUse = false;
        }
    }

    /// <summary>
    /// Runs delayed calls from Game.Update once their delay in seconds has passed.
    /// </summary>
    public class TimeTaskManager : SingleInstance.SingleInstance<TimeTaskManager>
    {
        private readonly List<TimeTask> m_tasks = new List<TimeTask>();

        public TimeTask AddTask(Action action, float delay)
        {
            // Uses scaled Time.time: at 12.0 with a delay of 1.5, the task runs on the first
            // Update where Time.time is 13.5 or more; a delay of 0 or less runs on the next
            // Update.
            TimeTask task = new TimeTask { action = action, runTime = Time.time + delay };
            m_tasks.Add(task);
            return task;
        }

        public void RemoveTask(TimeTask task)
        {
            m_tasks.Remove(task);
        }

        public void Update()
        {
            float now = Time.time;
            for (int i = 0; i < m_tasks.Count; i++)
            {
                TimeTask task = m_tasks[i];
                if (task.isUse && task.runTime > now)
                {
                    continue;
                }
                // The task is removed before its call and i is stepped back, so the scan moves to
                // the next element; a task the action adds is reached in this same pass if it is
                // already due.
                m_tasks.RemoveAt(i--);
                if (task.isUse && task.action != null)
                {
                    task.action();
                }
            }
        }
    }
}
