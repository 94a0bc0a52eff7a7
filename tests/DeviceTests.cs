using System.IO;
using Xunit;

namespace CeReader.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ScansCodesInOrderThenEmpty()
        {
            // Without scans.txt, InitModule must fail and Scan must return an empty string.
            File.Delete("scans.txt");
            Assert.False(Barcode.InitModule());
            Assert.Equal(string.Empty, Barcode.Scan());

            // Two newline-terminated lines; the lone byte 0xE9 must come back as é, so Scan cannot
            // be decoding UTF-8.
            File.WriteAllBytes("scans.txt", new byte[] { 0x41, 0x42, 0x43, 0x0A, 0x43, 0x61, 0x66, 0xE9, 0x0A });
            Assert.True(Barcode.InitModule());
            Assert.Equal("ABC", Barcode.Scan());
            Assert.Equal("Café", Barcode.Scan());
            Assert.Equal(string.Empty, Barcode.Scan());
            Barcode.FreeModule();
        }

        [Fact]
        public void PowersAndSwitchesPorts()
        {
            // Deleting ports.txt first keeps lines from earlier runs out of the comparison.
            File.Delete("ports.txt");
            Assert.True(Common.PortOn(3));
            Assert.True(Common.PortOff(3));
            Common.SerialPortSwitch_Ex(2);
            // Each call appends one line, in call order.
            Assert.Equal(new[] { "port 3 on", "port 3 off", "switch 2" }, File.ReadAllLines("ports.txt"));
        }
    }
}
