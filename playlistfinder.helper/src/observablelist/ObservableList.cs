/*
 * Wraps an IList and raises CollectionChanged after every change made through its own methods.
 * Each change first updates the wrapped list, then builds matching event args and passes them to
 * one raising method. That method goes through the subscribers one by one. If a handler belongs to
 * a WPF DispatcherObject owned by another thread, the call goes synchronously through that
 * object's dispatcher; otherwise it runs on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace playlistfinder.helper.observablelist
{
    public class ObservableList<T> : IObservableList<T>, IList<T>, INotifyCollectionChanged
    {
        /// <summary>
        /// Writes made directly to wrappedItems raise no notice; only the methods below report
        /// changes.
        /// </summary>
        internal IList<T> wrappedItems;
        /// <summary>
        /// Used only while raising notices, so two threads that change the list don't deliver their
        /// notices at the same time; it is not held while waiting on another thread's dispatcher.
        /// </summary>
        private readonly object lockPad = new object();

        public ObservableList()
        {
            wrappedItems = new List<T>();
        }

        public ObservableList(IEnumerable<T> items)
        {
            // ToList copies the items, so later changes to the source sequence don't reach this
            // list, and a null sequence throws ArgumentNullException.
            wrappedItems = items.ToList();
        }

        /// <summary>
        /// As we implement NotifyCollectionChanged to
        /// propagate our collection changes to the UI we have to make sure
        /// those events are executed by the right thread. When your ObservableList
        /// is modified by a thread external to your GUI thread you application will crash.
        /// (remember the GUI thread handles message queing)
        /// 
        /// http://www.codeproject.com/KB/cs/ObservableList.aspx
        /// 
        /// </summary>
        private event NotifyCollectionChangedEventHandler collectionChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                collectionChanged += value;
            }
            remove
            {
                collectionChanged -= value;
            }
        }

        #region IList<T> Member

        public IEnumerator<T> GetEnumerator()
        {
            return wrappedItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }


        public virtual void Add(T item)
        {
            this.wrappedItems.Add(item);
            // The Add notice carries no index; Insert below supplies one.
            InvokeAllCollectionChangedHandler(
                            new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Add,
                                item));
        }

        public virtual void Clear()
        {
            this.wrappedItems.Clear();
            // Clear reports Reset rather than one Remove per item, so listeners must reread the
            // whole list.
            InvokeAllCollectionChangedHandler(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(T item)
        {
            return this.wrappedItems.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.wrappedItems.CopyTo(array, arrayIndex);
        }

        public virtual bool Remove(T item)
        {
            bool result = this.wrappedItems.Remove(item);
            // No notice is raised when the item was absent.
            if (result)
            {
                InvokeAllCollectionChangedHandler(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Remove,
                        item));
            }

            return result;
        }

        public int Count
        {
            get { return this.wrappedItems.Count; }
        }

        public bool IsReadOnly
        {
            get { return this.wrappedItems.IsReadOnly; }
        }

        public int IndexOf(T item)
        {
            return this.wrappedItems.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            this.wrappedItems.Insert(index, item);
            InvokeAllCollectionChangedHandler(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    item,
                    index));
        }

        public void RemoveAt(int index)
        {
            // The item is read before removal so the notice can carry it; an index out of range
            // throws before anything changes.
            T item = this.wrappedItems[index];
            this.wrappedItems.RemoveAt(index);
            InvokeAllCollectionChangedHandler(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Remove,
                    item,
                    index));
        }

        public T this[int index]
        {
            get
            {
                return this.wrappedItems[index];
            }
            set
            {
                // The Replace notice carries the new and the old item but no index.
                T oldItem = this.wrappedItems[index];
                this.wrappedItems[index] = value;
                InvokeAllCollectionChangedHandler(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Replace,
                    value,
                    oldItem));
            }
        }

        #endregion IList<T> Member

        /// <summary>
        /// Raises a CollectionChanged event to any listeners.
        /// Properly deals with the fact the event may be raised
        /// on a non-UI thread.
        /// </summary>
        /// <param name="e"></param>
        private void InvokeAllCollectionChangedHandler(NotifyCollectionChangedEventArgs e)
        {
            lock (this.lockPad)
            {
                if (this.collectionChanged != null)
                {
                    // Each subscriber is checked on its own, since handlers may belong to objects
                    // on different threads.
                    foreach (NotifyCollectionChangedEventHandler handler in this.collectionChanged.GetInvocationList())
                    {
                        System.Windows.Threading.DispatcherObject dispatcherObject =
                            handler.Target as System.Windows.Threading.DispatcherObject;

                        // Example: a handler on a WPF control created on the UI thread, raised
                        // from a worker thread, fails CheckAccess and goes through
                        // Dispatcher.Invoke at DataBind priority, which blocks the worker until
                        // the handler returns. The lock is let go meanwhile, since the UI thread
                        // may itself be waiting on it to raise its own notice.
                        if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                        {
                            System.Threading.Monitor.Exit(this.lockPad);
                            try
                            {
                                dispatcherObject.Dispatcher.Invoke(
                                    System.Windows.Threading.DispatcherPriority.DataBind,
                                    handler,
                                    this,
                                    new object[] { e });
                            }
                            finally
                            {
                                System.Threading.Monitor.Enter(this.lockPad);
                            }
                        }
                        else
                        {
                            // Handlers whose target is not a DispatcherObject, such as static
                            // methods or plain objects, run directly on the caller's thread.
                            handler(this, e);
                        }
                    }
                }
            }
            
        }

    }

}
