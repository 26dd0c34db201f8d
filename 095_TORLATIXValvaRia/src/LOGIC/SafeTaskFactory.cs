/*
 * Keeps a list of started tasks so callers can wait on them all or release them together. AddTask
 * first drops finished tasks, then starts the action through SafeTask.Create with the shared lock
 * object. Dispose waits for every task only when critical was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.Logic
{
    internal class SafeTaskFactory : IDisposable
    {
        private object m_locker;
        private bool m_safe;
        private bool m_critical;

        private List<Task> m_list;

        public SafeTaskFactory(bool safe = false, bool critical = false)
        {
            m_safe = safe;
            m_critical = critical;

            // A null locker lets actions run concurrently, while one shared object makes them run
            // one at a time.
            m_locker = m_safe ? new object() : null;

            m_list = new List<Task>();
        }

        public void Dispose()
        {
            if (m_critical)
                Task.WaitAll(GetAllTasks());

            while (m_list.Count > 0)
            {
                Task task = m_list[0];
                m_list.RemoveAt(0);
                // Task.Dispose throws on an unfinished task, so such tasks are only removed from
                // the list.
                if (task.IsCompleted)
                    task.Dispose();
            }

            m_list = null;
        }

        public void AddTask(Action action)
        {
            m_list.RemoveAll(r => r.IsCompleted );

            Task task = SafeTask.Create(action, m_locker);
            m_list.Add(task);
        }

        public void WaitAll()
        {
            Task.WaitAll(GetAllTasks());
        }

        private Task[] GetAllTasks()
        {
            return m_list.ToArray();
        }
    }
}
