using System;
using System.Collections.ObjectModel;

namespace VTPortal.BLL
{
    /// <summary>
    /// List of BLL entities that tells its owner of each Add and Remove. While suspended (when the
    /// owner fills it from its DAL entity) it tells nothing.
    /// </summary>
    public class VtpList<T> : Collection<T>
    {
        private readonly IAddRemoveListener<T> m_owner;
        /// <summary>
        /// A plain flag: one Resume ends any number of Suspend calls, so nested suspends do not
        /// stack.
        /// </summary>
        private bool m_suspended;

        /// <summary>
        /// The owner is called on every change made while not suspended; a null owner fails on the
        /// first such change.
        /// </summary>
        public VtpList(IAddRemoveListener<T> owner)
        {
            m_owner = owner;
        }

        public void Suspend()
        {
            m_suspended = true;
        }

        public void Resume()
        {
            m_suspended = false;
        }

        /// <summary>
        /// The first item that matches, else default(T) (as List&lt;T&gt;.Find).
        /// </summary>
        public T Find(Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException("match");
            foreach (T item in Items)
            {
                if (match(item))
                    return item;
            }
            return default(T);
        }

        protected override void InsertItem(int index, T item)
        {
            // The item is in the list before the owner hears of it. If the base insert throws, the
            // owner is not told.
            base.InsertItem(index, item);
            if (!m_suspended)
                m_owner.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            // Read before removal, since the index no longer points at it afterwards.
            T item = this[index];
            base.RemoveItem(index);
            if (!m_suspended)
                m_owner.Remove(item);
        }

        protected override void ClearItems()
        {
            // The copy is taken first because base.ClearItems empties the list. Each old item is
            // then reported one by one, after the list is already empty.
            T[] removed = new T[Count];
            CopyTo(removed, 0);
            base.ClearItems();
            if (!m_suspended)
            {
                foreach (T old in removed)
                    m_owner.Remove(old);
            }
        }

        protected override void SetItem(int index, T item)
        {
            // A replacement is reported as a Remove of the old item, then an Add of the new one,
            // even when both are the same object.
            T old = this[index];
            base.SetItem(index, item);
            if (!m_suspended)
            {
                m_owner.Remove(old);
                m_owner.Add(item);
            }
        }
    }
}
