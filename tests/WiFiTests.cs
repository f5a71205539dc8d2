/*
 * Rewrites the shared scan file and reads signalVector from one WiFi object after each change. It
 * checks that ad-hoc peers are dropped, that readings come strongest first and are cut to three,
 * that a scan of only ad-hoc peers gives an empty vector, and that an empty scan gives null and no
 * connection.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SELRIVEX.Tests
{
    [Collection("campus")]
    public class WiFiTests
    {
        private readonly CampusFixture campus;

        public WiFiTests(CampusFixture campus)
        {
            this.campus = campus;
        }

        [Fact]
        public void SignalVectorHoldsTheThreeStrongestInfrastructureReadings()
        {
            WiFi wifi = new WiFi();
            File.WriteAllText(campus.ScanFile, "Near,00:00:00:00:00:01,-80\nPeer,00:00:00:00:00:02,-30,adhoc\nMid,00:00:00:00:00:03,-60\n");
            Assert.Equal(new[] { "Mid", "Near" }, wifi.signalVector.Select(s => s.ssid));

            File.WriteAllText(campus.ScanFile, "A,00:00:00:00:00:01,-80\nB,00:00:00:00:00:02,-45\nC,00:00:00:00:00:03,-60\nD,00:00:00:00:00:04,-90\nE,00:00:00:00:00:05,-50\n");
            // Of -80, -45, -60, -90 and -50, the three strongest remain, in the order -45, -50,
            // -60.
            Assert.Equal(new[] { -45, -50, -60 }, wifi.signalVector.Select(s => s.rssi));

            File.WriteAllText(campus.ScanFile, "Peer,00:00:00:00:00:02,-30,adhoc\n");
            Assert.Empty(wifi.signalVector);
            File.WriteAllText(campus.ScanFile, "");
            Assert.Null(wifi.signalVector);
            Assert.False(wifi.IsConnected);
        }
    }
}
