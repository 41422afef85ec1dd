/*
 * FIFO of objects shared between threads. Enqueue wakes one waiting consumer, and Dequeue blocks
 * with no timeout until an item exists.
 */
using System.Collections.Generic;

namespace parkMonitor.tools
{
    /// <summary>
    /// 阻塞队列：Dequeue 在队列为空时等待，直至有元素入队
    /// </summary>
    public class BlockingQueue
    {
        private Queue<object> queue = new Queue<object>();

        public void Enqueue(object item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                System.Threading.Monitor.Pulse(queue);
            }
        }

        public object Dequeue()
        {
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    // Looping rather than testing once re-checks Count after waking, because
                    // another consumer may take the item first.
                    System.Threading.Monitor.Wait(queue);
                }
                return queue.Dequeue();
            }
        }
    }
}
