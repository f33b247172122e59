/*
 * Checks the LED layout two board data classes build: the header names in order, the LED count per
 * header, which differs only on the onboard header (23 against 22), and LED names picked by index.
 */
using System.Linq;
using DeviceData.MB;
using Xunit;

namespace MysticLight.Tests
{
    public class DeviceDataTests
    {
        [Fact]
        public void BoardLayoutsGiveTheirLedCountsPerHeader()
        {
            var z390 = new NuvotonMCU_7B10();
            var x570 = new NuvotonMCU_7C34();

            Assert.Equal(new[] { "JONBOARD", "JRAINBOW1", "JRAINBOW2", "JCORSAIR" }, z390.List_LedAreaData.Select(a => a.LedAreaName));
            Assert.Equal(new[] { 23, 200, 240, 240 }, z390.List_LedAreaData.Select(a => a.List_LedData.Count));
            Assert.Equal(new[] { 22, 200, 240, 240 }, x570.List_LedAreaData.Select(a => a.List_LedData.Count));
            Assert.Equal("JRGB1", z390.List_LedAreaData[0].List_LedData[22].LedName);
            Assert.Equal("PCH_1", x570.List_LedAreaData[0].List_LedData[13].LedName);
            // Index 199 is the 200th LED of JRAINBOW1, named with a suffix that counts from 1.
            Assert.Equal("JRAINBOW1_200", z390.List_LedAreaData[1].List_LedData[199].LedName);
        }
    }
}
