using System.Collections;
using System.Collections.Generic;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// A list shared between threads: each call locks SyncRoot. A caller locks SyncRoot itself to
    /// make several calls, or an enumeration, one step.
    /// </summary>
    public partial class SafeList<T> : IEnumerable<T>
    {
        private readonly List<T> m_items = new List<T>();

        public object SyncRoot { get; } = new object();

        public int Count
        {
            get { lock (SyncRoot) return m_items.Count; }
        }

        public void Add(T item)
        {
            lock (SyncRoot) m_items.Add(item);
        }

        public bool Remove(T item)
        {
            lock (SyncRoot) return m_items.Remove(item);
        }

        public bool Contains(T item)
        {
            lock (SyncRoot) return m_items.Contains(item);
        }

        /// <summary>Not locked: a change made by another thread meanwhile makes it throw.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
