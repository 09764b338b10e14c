/*
 * Contract for the source of custom actions that the host lists for each found server.
 */
using System.Collections.Generic;

namespace playlistfinder.contract
{
    public interface ICustomActionAdapter
    {
        IEnumerable<model.ICustomAction> GetCustomActions();
    }
}
