using System.Collections;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Collections.Generic
{
    /// <summary>
    /// Stack of at most MaxCount distinct items, newest first: pushing an item already held moves
    /// it to the top, and the oldest items drop out when the capacity is passed.
    /// </summary>
    public class MaxStack<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private int maxCount = int.MaxValue;

        public int MaxCount
        {
            get { return maxCount; }
            set
            {
                maxCount = value;
                Trim();
            }
        }

        public int Count => items.Count;

        public void Push(T item)
        {
            items.Remove(item);
            items.Insert(0, item);
            Trim();
        }

        public T Peek()
        {
            return items[0];
        }


        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Trim()
        {
            if (items.Count > maxCount)
            {
                items.RemoveRange(maxCount, items.Count - maxCount);
            }
        }
    }
}
