/*
 * Tests the property notices of NotifyPropertyChangedBase, ExecuteOnChange and PropertyName
 * through a small subclass.
 */
using System.Collections.Generic;
using System.ComponentModel;
using playlistfinder.helper.baseclasses;
using playlistfinder.helper.extensions;
using Xunit;

namespace playlistfinder.tests
{
    public class NotifyPropertyChangedTests
    {
        /// <summary>
        /// T is the subclass itself, so the lambdas in Get, Set and NotifyOnChange reach its own
        /// properties.
        /// </summary>
        private class Sender : NotifyPropertyChangedBase<Sender>
        {
            public string Titel { get { return Get(x => x.Titel); } set { Set(x => x.Titel, value); } }
            public int Anzahl { get { return Get(x => x.Anzahl); } set { Set(x => x.Anzahl, value); } }
            /// <summary>
            /// Anzeige stores nothing and raises no notice of its own; its notices come only
            /// through Beobachte.
            /// </summary>
            public string Anzeige { get { return Titel; } }

            /// <summary>
            /// Ties anderer's Titel to this object's Anzeige, so a Titel change there raises a
            /// notice for Anzeige here.
            /// </summary>
            public void Beobachte(Sender anderer) { NotifyOnChange(anderer, x => x.Titel, x => x.Anzeige); }
        }

        /// <summary>
        /// Subscribes before the steps under test and returns the list it fills, so each test sees
        /// the notice names in the order raised.
        /// </summary>
        private static List<string> Notices(INotifyPropertyChanged quelle)
        {
            var namen = new List<string>();
            quelle.PropertyChanged += (s, e) => namen.Add(e.PropertyName);
            return namen;
        }

        [Fact]
        public void SetStoresAndNotifiesAndGetDefaultsWhenNeverSet()
        {
            var sender = new Sender();
            var namen = Notices(sender);

            // Neither property was set, so Get returns the type's default, and reading raises no
            // notice, since namen ends up holding only Titel.
            Assert.Equal(0, sender.Anzahl);
            Assert.Null(sender.Titel);
            sender.Titel = "a";

            Assert.Equal("a", sender.Titel);
            Assert.Equal(new[] { "Titel" }, namen);
        }

        [Fact]
        public void NotifyOnChangeRelaysOnlyTheWatchedProperty()
        {
            var anderer = new Sender();
            var sender = new Sender();
            sender.Beobachte(anderer);
            var namen = Notices(sender);

            // This notice names Anzahl, which is not the watched property, so only the Titel
            // change that follows is relayed, as Anzeige.
            anderer.Anzahl = 1;
            anderer.Titel = "b";

            Assert.Equal(new[] { "Anzeige" }, namen);
        }

        [Fact]
        public void ExecuteOnChangeRunsOnlyForItsProperty()
        {
            var sender = new Sender();
            var laeufe = 0;
            // The action counts its runs; the Anzahl notice below names another property and is
            // skipped.
            sender.ExecuteOnChange(x => x.Titel, () => laeufe++);

            sender.Anzahl = 1;
            sender.Titel = "c";

            Assert.Equal(1, laeufe);
        }

        [Fact]
        public void PropertyNameReadsAValueTypeThroughObject()
        {
            // Anzahl is an int, so a lambda typed to object wraps it in a conversion that
            // PropertyName has to look through to find the name.
            Assert.Equal("Anzahl", PropertyName.For<Sender>(x => x.Anzahl));
            Assert.Equal("Titel", new PropertyNameInfo<Sender>().Of(x => x.Titel));
        }
    }
}
