/*
 * Finds the first http or rtmp line of a playlist with an IP after its "://" and pulls that IP and
 * port. Every occurrence not run on by further digits is then swapped for placeholders, first as
 * "ip:port" and then as the bare IP. The result is wrapped in ParseErgebnis. The placeholder
 * getters return the same strings used for masking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using playlistfinder.contract;
using playlistfinder.contract.model;
using playlistfinder.playlistparser.model;

namespace playlistfinder.playlistparser
{
    public class PlaylistParser : IPlaylistParser
    {
        public PlaylistParser()
        {
            // Callers get these strings from GetIpPlaceHolder and GetPortPlaceHolder to put real
            // values back into the masked text.
            ipMaske       = "$ip$";
            portMaske     = "$port$";

            ipRegexMaske  = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
            ipRegex       = new Regex(ipRegexMaske);
            
            portRegex     = new Regex(@"\d{2,5}");
            // The "://" prefix ties the match to the address right after the scheme, not to other
            // dotted numbers in the line.
            proxyIpRegex  = new Regex(String.Format("://{0}", ipRegexMaske));
        }

        private readonly String ipRegexMaske;
        private readonly Regex ipRegex;
        private readonly Regex proxyIpRegex;
        private readonly Regex portRegex;
        private readonly String ipMaske;
        private readonly String portMaske;
                
        /// <summary>
        /// Gibt das Ergbnis des parsens der Zeile zurück
        /// </summary>
        /// <param name="zeilen">Inhalt der Playlist</param>
        /// <returns>Eine IParseResult Instanz</returns>
        public IParseResult ParsePlaylist(IEnumerable<String> zeilen)
        {            
            // Lines naming a host rather than an IP are passed over. First throws
            // InvalidOperationException when no trimmed line starts with http or rtmp and has an IP.
            String proxyZeile     = zeilen.First(x => (x.Trim().StartsWith("http") || x.Trim().StartsWith("rtmp")) && proxyIpRegex.IsMatch(x));
            String proxyIp        = ipRegex.Match(proxyIpRegex.Match(proxyZeile).Value).Value;
            Regex proxyIpPortRegex = new Regex(String.Format("{0}:{1}", proxyIp, portRegex));
            Int32? proxyPort      = null;

            var ipUndPort         = proxyIpPortRegex.Match(proxyZeile).Value.Split(':');

            // With no port after the IP the match is empty, Split yields one element, the port
            // stays null and 80 is returned.
            if (ipUndPort.Count() > 1)
            {
                proxyPort = Int32.Parse(ipUndPort[1]);
            }

            String maskeZeilen    = String.Join(Environment.NewLine, zeilen);
            String maskeProxyZeile = proxyZeile;

            if (proxyPort.HasValue)
            {
                String ipPort     = String.Format("{0}:{1}", proxyIp, proxyPort.Value);
                String maskeIpPort = String.Format("{0}:{1}", ipMaske, portMaske);
                Regex wholeIpPortRegex = new Regex(String.Format(@"(?<!\d){0}(?!\d)", Regex.Escape(ipPort)));

                // "ip:port" is replaced before the bare IP, because replacing the IP first would
                // leave the port digits unmasked.
                maskeZeilen    = wholeIpPortRegex.Replace(maskeZeilen, m => maskeIpPort);
                maskeProxyZeile = wholeIpPortRegex.Replace(maskeProxyZeile, m => maskeIpPort);
            }

            // Also masks the IP where it appears without this port, but not inside another number
            // such as 10.1.2.34 for 10.1.2.3.
            Regex wholeIpRegex = new Regex(String.Format(@"(?<!\d){0}(?!\d)", Regex.Escape(proxyIp)));
            maskeZeilen    = wholeIpRegex.Replace(maskeZeilen, m => ipMaske);
            maskeProxyZeile = wholeIpRegex.Replace(maskeProxyZeile, m => ipMaske);

            return new ParseErgebnis(proxyIp, proxyPort ?? 80, maskeZeilen, maskeProxyZeile);
        }

        /// <summary>
        /// Gibt den PlaceHolder für die Ip zurück
        /// </summary>
        /// <returns>PlaceHolder für die Ip</returns>
        public String GetIpPlaceHolder()
        {
            return this.ipMaske;
        }

        /// <summary>
        /// Gibt den PlaceHolder für die Port zurück
        /// </summary>
        /// <returns>PlaceHolder für die Port</returns>
        public String GetPortPlaceHolder()
        {
            return this.portMaske;
        }
    }
}
