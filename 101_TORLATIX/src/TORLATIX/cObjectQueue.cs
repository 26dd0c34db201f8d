using System.Collections;
using System.Threading;
namespace TORLATIX
{
	/// <summary>
	/// Blocking FIFO queue: Consume waits until Produce adds an item.
	/// </summary>
	public class cObjectQueue 
	{
        private readonly object listLock = new();
        private Queue queue = new Queue(); 
				
		/// <summary>
		/// Reads Count without taking listLock, so the value may be stale while other threads
		/// change the queue.
		/// </summary>
		public int Lenght 
		{ 
			get{return queue.Count;} 
		} 
		
		public void Produce(object o) 
		{
			lock(listLock)
			{
				queue.Enqueue(o); 

				// PulseAll is sent only on the transition from empty to one item, and it wakes
				// every waiter; each re-checks the count and waits again if the queue is empty.
				if (queue.Count == 1) 
				{ 
					// wake up any blocked dequeue 
					Monitor.PulseAll(listLock); 
				} 
			}
		} 
		
		public object Consume() 
		{
			lock(listLock)
			{
				// The loop re-checks the count after waking, because another consumer may have
				// taken the item first.
				while (queue.Count == 0) 
				{ 
					// this releases listLock,
					// only reacquiring it after being woken up by a Pulse 
					Monitor.Wait(listLock); 
				} 
				return queue.Dequeue(); 
			}
		} 
	}
}
