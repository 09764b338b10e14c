/*
 * Lists the *.bat files directly in the application's base directory, ignoring subfolders, and
 * maps each path to a CustomAction, returned as an already built list.
 */
using playlistfinder.contract;
using playlistfinder.customaction.model;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace playlistfinder.customaction
{
    public class CustomActionAdapter : ICustomActionAdapter
    {
        public IEnumerable<contract.model.ICustomAction> GetCustomActions()
        {
            var batchFiles = Directory.GetFiles(System.AppDomain.CurrentDomain.BaseDirectory, "*.bat", SearchOption.TopDirectoryOnly);

            // The description drops the folder and extension, so a path ending in sync.bat yields
            // sync; with no scripts the list is empty.
            return batchFiles.Select(x => new CustomAction(Path.GetFileNameWithoutExtension(x), x)).ToList();
        }
    }
}
