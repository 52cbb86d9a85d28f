using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// A unit's queue of orders, first in first out, where an order can also jump the queue.
    /// </summary>
    public class Orders<T> : List<T>
    {
        public void Enqueue(T order)
        {
            Add(order);
        }

        public void AddFirst(T order)
        {
            Insert(0, order);
        }

        public T Peek()
        {
            return this[0];
        }

        public T Dequeue()
        {
            T order = this[0];
            RemoveAt(0);
            return order;
        }
    }
}
