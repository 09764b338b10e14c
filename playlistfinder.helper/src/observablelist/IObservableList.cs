/*
 * The list contract that ObservableList fulfils: a list that reports its changes.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace playlistfinder.helper.observablelist
{
    public interface IObservableList<T> : IList<T>, INotifyCollectionChanged
    {
    }
}
