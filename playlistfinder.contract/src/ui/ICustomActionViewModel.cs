/*
 * Contract for one custom action as the view shows it: a description and the command that runs it.
 */
using System.Windows.Input;

namespace playlistfinder.contract.ui
{
    public interface ICustomActionViewModel
    {
        string Description { get; }

        ICommand ExecuteCmd { get; }
    }
}
