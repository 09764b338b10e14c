/*
 * Tests IPAdresse's stepping with carry, its ordering across octets and its equality.
 */
using System;
using playlistfinder.model;
using Xunit;

namespace playlistfinder.tests
{
    public class IPAdresseTests
    {
        [Fact]
        public void NextCarriesFromTheLastOctetAndLeavesTheOriginal()
        {
            var ip = new IPAdresse("10.0.1.255");
            var next = ip.Next();

            Assert.Equal("10.0.2.0", next.ToString());
            // Next returns a new address; the one it was called on still reads as before.
            Assert.Equal("10.0.1.255", ip.ToString());
            Assert.True(ip < next);
        }

        [Fact]
        public void OrdersAcrossOctetsAndEqualsAcrossConstructors()
        {
            // The first octet decides the order whatever the later octets hold: 9 before 10,
            // although as text "10" would sort first.
            Assert.True(new IPAdresse("9.0.0.0") < new IPAdresse("10.0.0.0"));
            Assert.True(new IPAdresse("10.0.0.0") > new IPAdresse(9, 255, 255, 255));

            var ausText = new IPAdresse("192.168.0.10");
            var ausInts = new IPAdresse(192, 168, 0, 10);
            // Text and four ints give the same address, so ==, Equals and GetHashCode must all
            // agree.
            Assert.True(ausText == ausInts);
            Assert.Equal(ausText, ausInts);
            Assert.Equal(ausText.GetHashCode(), ausInts.GetHashCode());
            Assert.NotEqual(ausText, ausInts.Next());
        }

        [Fact]
        public void NextOfTheLastAddressThrows()
        {
            // With every octet at 255 there is nothing left to carry into; the test only requires
            // that some exception is thrown.
            Assert.ThrowsAny<Exception>(() => new IPAdresse(255, 255, 255, 255).Next());
        }
    }
}
