/*
 * Contract for what parsing a playlist yields: the proxy's IP and port, and the playlist and its
 * proxy line with that address masked.
 */
using System;

namespace playlistfinder.contract.model
{
    public interface IParseResult
    {
        String Ip { get; }

        Int32 Port { get; }

        String MaskedPlaylist { get; }

        String MaskedLine { get; }
    }
}
