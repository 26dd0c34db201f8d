/*
 * Starts a task running the action at once, holding a lock on the given object when one is passed.
 */
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia
{
    public class SafeTask
    {
        public static Task Create(System.Action action, object locker = null)
        {
            Task task = locker == null ? new Task(() => action.Invoke())
                                       : new Task(() => { lock (locker) { action.Invoke(); } });
            task.Start();

            return task;
        }
    }
}
