/*
 * Contract for one found server as the view and the host's callbacks see it: its address, info and
 * selection, and the commands that play, save or update it or run its custom actions.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace playlistfinder.contract.ui
{
    public interface IItemViewModel
    {
        string Ip { get; }
        int Port { get; }
        string Info { get; }
        string HttpServer { get; }
        bool IsSelected { get; set; }

        ICommand PlayCmd { get; }
        ICommand SaveCmd { get; }
        ICommand SaveAsCmd { get; }
        ICommand UpdateDdnsCmd { get; }
        IList<ICustomActionViewModel> CustomAction { get; }
    }
}
