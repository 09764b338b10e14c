/*
 * Contract for the parser that finds a playlist's proxy address and masks it with placeholders.
 */
using System;
using System.Collections.Generic;

using playlistfinder.contract.model;

namespace playlistfinder.contract
{
    public interface IPlaylistParser
    {
        IParseResult ParsePlaylist(IEnumerable<String> zeilen);

        String GetIpPlaceHolder();

        String GetPortPlaceHolder();
    }
}
