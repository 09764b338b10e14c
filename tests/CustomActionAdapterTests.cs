/*
 * Tests that CustomActionAdapter lists only the *.bat files directly in the base directory.
 */
using System;
using System.IO;
using System.Linq;
using playlistfinder.customaction;
using Xunit;

namespace playlistfinder.tests
{
    public class CustomActionAdapterTests
    {
        [Fact]
        public void ListsBatFilesInTheBaseDirectoryOnly()
        {
            // The adapter is expected to look in the application's base directory, so the test
            // files are written there, and the finally block removes them even when an assertion
            // fails.
            var basis = AppDomain.CurrentDomain.BaseDirectory;
            var bat = Path.Combine(basis, "testaktion.bat");
            var txt = Path.Combine(basis, "testaktion.txt");
            var unterordner = Path.Combine(basis, "testunterordner");
            try
            {
                Directory.CreateDirectory(unterordner);
                File.WriteAllText(bat, "echo");
                File.WriteAllText(txt, "echo");
                // A .bat one folder down checks that subfolders are not searched, and the .txt
                // beside it checks that only the .bat extension counts.
                File.WriteAllText(Path.Combine(unterordner, "tiefer.bat"), "echo");

                var actions = new CustomActionAdapter().GetCustomActions().ToList();

                var action = Assert.Single(actions);
                // The description is the file name without its extension, while FullCommandPath
                // keeps the whole path.
                Assert.Equal("testaktion", action.Description);
                Assert.Equal(bat, action.FullCommandPath);
            }
            finally
            {
                File.Delete(bat);
                File.Delete(txt);
                // Deleting with true also removes tiefer.bat inside the subfolder.
                Directory.Delete(unterordner, true);
            }
        }
    }
}
