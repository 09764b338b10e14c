/*
 * Tests that ActionCommand<T> passes its parameter on and follows its predicate. CanExecuteChanged
 * needs WPF's CommandManager and is left out.
 */
using System;
using playlistfinder.helper.command;
using Xunit;

namespace playlistfinder.tests
{
    public class ActionCommandTests
    {
        [Fact]
        public void ExecutePassesTheParameterAndCanExecuteFollowsThePredicate()
        {
            string erhalten = null;
            // The second lambda is the predicate CanExecute consults; the first writes the
            // parameter into erhalten so the test can see what Execute passed on.
            var command = new ActionCommand<string>(x => erhalten = x, x => x == "ja");

            command.Execute("wert");
            Assert.Equal("wert", erhalten);
            Assert.True(command.CanExecute("ja"));
            Assert.False(command.CanExecute("nein"));
            // Built without a predicate, the command may run for any parameter, even one the first
            // command's predicate refuses.
            Assert.True(new ActionCommand<string>(x => { }).CanExecute("nein"));
        }

        [Fact]
        public void NullExecuteThrows()
        {
            // Both the generic and the plain Action constructor must refuse a null action when the
            // command is built, not at its first Execute.
            Assert.Throws<ArgumentNullException>(() => new ActionCommand<string>(null));
            Assert.Throws<ArgumentNullException>(() => new ActionCommand((Action)null));
        }
    }
}
