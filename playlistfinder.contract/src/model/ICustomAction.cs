/*
 * Contract for one custom action: a display description and the full path of its command.
 */
namespace playlistfinder.contract.model
{
    public interface ICustomAction
    {
        string Description { get; }

        string FullCommandPath { get; }
    }
}
