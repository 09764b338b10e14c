/*
 * Tests that each change through ObservableList raises the matching CollectionChanged notice.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using playlistfinder.helper.observablelist;
using Xunit;

namespace playlistfinder.tests
{
    public class ObservableListTests
    {
        [Fact]
        public void EachChangeRaisesItsNotice()
        {
            // The handler is attached after construction, so the starting "a" raises no notice the
            // test records.
            var liste = new ObservableList<string>(new[] { "a" });
            var notices = new List<NotifyCollectionChangedEventArgs>();
            liste.CollectionChanged += (s, e) => notices.Add(e);

            // Contents after each step: a,b; then c,a,b; then c,d,b, since index 1 held a; then
            // c,d; then d; then empty.
            liste.Add("b");
            liste.Insert(0, "c");
            // Setting by index reports Replace and carries both the new item and the one it
            // displaced.
            liste[1] = "d";
            liste.Remove("b");
            // RemoveAt(0) takes out "c", and its Remove notice must carry that item along with
            // index 0.
            liste.RemoveAt(0);
            Assert.Equal(new[] { "d" }, liste);
            // Clear reports Reset; no removed items are checked for it.
            liste.Clear();

            // Assert.Collection needs exactly one notice per change in this order, so an extra or
            // a missing notice fails the test.
            Assert.Collection(notices,
                e => { Assert.Equal(NotifyCollectionChangedAction.Add, e.Action); Assert.Equal("b", e.NewItems[0]); },
                e => { Assert.Equal(NotifyCollectionChangedAction.Add, e.Action); Assert.Equal("c", e.NewItems[0]); Assert.Equal(0, e.NewStartingIndex); },
                e => { Assert.Equal(NotifyCollectionChangedAction.Replace, e.Action); Assert.Equal("d", e.NewItems[0]); Assert.Equal("a", e.OldItems[0]); },
                e => { Assert.Equal(NotifyCollectionChangedAction.Remove, e.Action); Assert.Equal("b", e.OldItems[0]); },
                e => { Assert.Equal(NotifyCollectionChangedAction.Remove, e.Action); Assert.Equal("c", e.OldItems[0]); Assert.Equal(0, e.OldStartingIndex); },
                e => Assert.Equal(NotifyCollectionChangedAction.Reset, e.Action));
            Assert.Empty(liste);
        }

        [Fact]
        public void RemoveOfAnAbsentItemRaisesNothing()
        {
            var liste = new ObservableList<string>(new[] { "a" });
            var raised = false;
            liste.CollectionChanged += (s, e) => raised = true;

            // Remove returns false for an item not in the list, and then no notice may be raised.
            Assert.False(liste.Remove("x"));
            Assert.False(raised);
        }
    }
}
