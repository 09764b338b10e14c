/*
 * Tests that PlaylistParser finds the proxy address in the first http or rtmp line and masks it.
 */
using System;
using playlistfinder.playlistparser;
using Xunit;

namespace playlistfinder.tests
{
    public class PlaylistParserTests
    {
        private readonly PlaylistParser parser = new PlaylistParser();

        [Fact]
        public void MasksIpAndPortOnEveryLine()
        {
            // The first URL line starts with a space, and the second repeats the same address;
            // both get masked.
            var ergebnis = parser.ParsePlaylist(new[] {
                "#EXTM3U", "#EXTINF:-1,Eins", " http://10.1.2.3:8080/udp/a", "#EXTINF:-1,Zwei", "http://10.1.2.3:8080/udp/b" });

            Assert.Equal("10.1.2.3", ergebnis.Ip);
            Assert.Equal(8080, ergebnis.Port);
            // MaskedLine is the first matching line, leading space kept, not the last one.
            Assert.Equal(" http://$ip$:$port$/udp/a", ergebnis.MaskedLine);
            // MaskedPlaylist joins every line, masked ones in place, with Environment.NewLine and
            // no trailing break.
            Assert.Equal(string.Join(Environment.NewLine, "#EXTM3U", "#EXTINF:-1,Eins", " http://$ip$:$port$/udp/a", "#EXTINF:-1,Zwei", "http://$ip$:$port$/udp/b"), ergebnis.MaskedPlaylist);
            // The host swaps these placeholders for a found server's IP and port when it saves a
            // playlist.
            Assert.Equal("$ip$", parser.GetIpPlaceHolder());
            Assert.Equal("$port$", parser.GetPortPlaceHolder());
        }

        [Fact]
        public void LineWithoutPortGivesPort80AndMasksTheBareIp()
        {
            // An rtmp line counts as well as an http one.
            var ergebnis = parser.ParsePlaylist(new[] { "#EXTM3U", "rtmp://10.1.2.3/live" });

            // With no port in the URL the port reads 80, and only the IP is masked, so MaskedLine
            // holds no $port$.
            Assert.Equal(80, ergebnis.Port);
            Assert.Equal("rtmp://$ip$/live", ergebnis.MaskedLine);
        }

        [Fact]
        public void LineNamingAHostIsPassedOverForTheFirstWithAnIp()
        {
            // A URL naming a host instead of an IP is passed over, and the next line carrying an
            // IP is used.
            var ergebnis = parser.ParsePlaylist(new[] { "http://radio.example.org/live", "http://10.1.2.3:8080/udp/a" });

            Assert.Equal("10.1.2.3", ergebnis.Ip);
            Assert.Equal("http://$ip$:$port$/udp/a", ergebnis.MaskedLine);
        }

        [Fact]
        public void PlaylistWithoutHttpOrRtmpLineThrows()
        {
            // A udp URL is not searched, so with no http or rtmp line parsing throws instead of
            // returning a result.
            Assert.Throws<InvalidOperationException>(() => parser.ParsePlaylist(new[] { "#EXTM3U", "udp://10.1.2.3:1234" }));
        }
    }
}
