/*
 * Holds what parsing a playlist yields: the server IP and port found in the first http or rtmp
 * line, and the playlist and that line with the address swapped for placeholders. All values are
 * set once in the constructor and read through the IParseResult properties.
 * PlaylistParser.ParsePlaylist creates it and passes 80 when the line names no port.
 */
using System;

using playlistfinder.contract.model;

namespace playlistfinder.playlistparser.model
{
    /// <summary>
    /// Ergebniscontainer welcher das geparste Ergebnis für den Host Inhalt kapselt.<br/>
    /// (Ip und Port des Proxyservers als auch die um die Eigenschaft Bereinigten Zeilen)
    /// </summary>
    public class ParseErgebnis : IParseResult
    {
        /// <summary>
        /// Ergbnis für den geparsten Inhalt
        /// </summary>
        /// <param name="proxyIp">Extrahierte Ip Eigenschaft</param>
        /// <param name="proxyPort">Extrahierte Port Eigenschaft</param>
        /// <param name="maskedPlaylist">Playlist maskiert</param>
        /// <param name="maskedLine">Maskierte Zeile (erste mit Proxyzeile)</param>
        public ParseErgebnis (string proxyIp, int proxyPort, string maskedPlaylist, string maskedLine)
        {
            // Values are stored as given with no checks, so the port default and the placeholder
            // text come from the caller.
            this.Ip            = proxyIp;
            this.Port          = proxyPort;
            this.MaskedPlaylist = maskedPlaylist;
            this.MaskedLine     = maskedLine;
        }

        /// <summary>
        /// Ip des Proxyservers
        /// </summary>
        public String Ip           { get; private set; }
        /// <summary>
        /// Port des Proxyservers
        /// </summary>
        public Int32 Port          { get; private set; }
        /// <summary>
        /// Playlist ohne Ip und Port
        /// </summary>
        public String MaskedPlaylist { get; private set; }
        /// <summary>
        /// (Erste) Zeile ohne Ip nd Port
        /// </summary>
        public String MaskedLine    { get; private set; }
    }
}
