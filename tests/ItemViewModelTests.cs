/*
 * Tests a found server's commands: each hands the item to the host's callbacks. Play and Save As
 * need the shell and WPF's dialog, so they are left out.
 */
using System;
using playlistfinder.contract.ui;
using playlistfinder.viewmodel;
using Xunit;

namespace playlistfinder.tests
{
    public class ItemViewModelTests
    {
        private static ItemViewModel Item(string info, Action<IItemViewModel, string> save, Action<IItemViewModel> ddns, params Tuple<string, Action<IItemViewModel>>[] actions)
        {
            return new ItemViewModel("10.0.0.7", 8000, info, "HTTP", "liste.m3u", save, ddns, actions);
        }

        [Fact]
        public void SaveCmdHandsTheItemAndThePathToTheCallback()
        {
            IItemViewModel gespeichert = null;
            string pfad = null;
            var item = Item("info", (i, p) => { gespeichert = i; pfad = p; }, null);

            // SaveCmd calls the save callback with the item itself and the path given at
            // construction.
            item.SaveCmd.Execute(null);

            Assert.Same(item, gespeichert);
            Assert.Equal("liste.m3u", pfad);
            // The HTTP server text is read back in lower case: "HTTP" goes in, "http" comes out.
            Assert.Equal("http", item.HttpServer);
        }

        [Fact]
        public void UpdateDdnsCmdNeedsACallback()
        {
            // Without a DDNS callback the command reports that it cannot run.
            Assert.False(Item("info", null, null).UpdateDdnsCmd.CanExecute(null));

            IItemViewModel aktualisiert = null;
            var item = Item("info", null, i => aktualisiert = i);
            Assert.True(item.UpdateDdnsCmd.CanExecute(null));
            item.UpdateDdnsCmd.Execute(null);
            Assert.Same(item, aktualisiert);
        }

        [Fact]
        public void CustomActionRunsWithThisItem()
        {
            IItemViewModel erhalten = null;
            // Each tuple gives a description and a callback; the item wraps it in an action view
            // model whose command hands this item to the callback.
            var item = Item("info", null, null, Tuple.Create<string, Action<IItemViewModel>>("sync", i => erhalten = i));

            var action = Assert.Single(item.CustomAction);
            Assert.Equal("sync", action.Description);
            Assert.True(action.ExecuteCmd.CanExecute(null));
            action.ExecuteCmd.Execute(null);
            Assert.Same(item, erhalten);
        }

        [Fact]
        public void IsSelectedFollowsInfo()
        {
            // An item starts selected only when its info has text; info of only spaces counts as
            // empty.
            Assert.True(Item("info", null, null).IsSelected);
            Assert.False(Item("  ", null, null).IsSelected);
        }
    }
}
