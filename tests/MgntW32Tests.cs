/*
 * Checks MgntW32's readings against Linux sources read directly. MAC addresses come from
 * /sys/class/net, memory from /proc/meminfo and disks from /sys/block. IPv4 addresses and their
 * default-route metrics come from /proc/net/route. The file also tests the Is_IPV4 and Contains
 * rules, and font installation.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AC1Play.Tests
{
    public class MgntW32Tests
    {
        [Fact]
        public void System_Information_Comes_From_This_Machine()
        {
            Assert.Contains(MgntW32.GetUID(), Directory.GetDirectories("/sys/class/net")
                .Select(n => File.ReadAllText(Path.Combine(n, "address")).Trim().ToUpperInvariant()));
            Assert.EndsWith(";", MgntW32.GetCPUInfo());

            // The first meminfo line ends with the total and "kB", so the second-from-last token
            // is the kilobyte count. For example, 16318480 kB is 16710123520 bytes, which integer
            // division by 2^30 turns into "15GB (1EA)".
            ulong kb = ulong.Parse(File.ReadLines("/proc/meminfo").First().Split(' ').Reverse().ElementAt(1));
            Assert.Equal($"{kb * 1024 / (1024 * 1024 * 1024)}GB (1EA)", MgntW32.GetRAMInfo());

            // Only block devices with a device subdirectory are counted, and each one is one entry
            // ending in ";".
            var disks = Directory.GetDirectories("/sys/block").Where(d => Directory.Exists(Path.Combine(d, "device"))).ToList();
            string drives = MgntW32.GetDriveInfo();
            Assert.Equal(disks.Count, drives.Count(c => c == ';'));
            foreach (string disk in disks)
                Assert.Contains($"({ulong.Parse(File.ReadAllText(Path.Combine(disk, "size"))) * 512 / (1024 * 1024 * 1024)}GB);", drives);

            // Route lines are tab-separated after a header line. Field 0 is the interface, field 1
            // is the hex destination, where 00000000 marks the default route, and field 6 is its
            // metric; an interface with no default route gets "0".
            var routes = File.ReadLines("/proc/net/route").Skip(1).Select(l => l.Split('\t')).ToList();
            var expected = Machine.IPv4().Select(ip => $"{ip.Address} {ip.Interface.GetIPProperties().GetIPv4Properties().Index} {ip.Interface.Name} "
                + (routes.FirstOrDefault(f => f[0] == ip.Interface.Name && f[1] == "00000000")?[6] ?? "0"));
            var ips = MgntW32.GetAllIPv4();
            Assert.NotEmpty(ips);
            Assert.Equal(expected.OrderBy(s => s), ips.Select(ip => $"{ip.IPv4} {ip.Index} {ip.Name} {ip.Metric}").OrderBy(s => s));
        }

        [Fact]
        public void Is_IPV4_And_Contains_Rules()
        {
            Assert.True(MgntW32.Is_IPV4("255.255.255.255"));
            Assert.True(MgntW32.Is_IPV4("0.0.0.0"));
            Assert.False(MgntW32.Is_IPV4("256.1.1.1"));
            Assert.False(MgntW32.Is_IPV4("1.2.3"));
            Assert.False(MgntW32.Is_IPV4("1.2.3.4.5"));
            Assert.False(MgntW32.Is_IPV4("a.b.c.d"));
            Assert.False(MgntW32.Is_IPV4(" "));
            Assert.False(MgntW32.Is_IPV4(null));

            // Contains treats the pattern as a case-insensitive regular expression and keeps its
            // anchors; blank or null text gives false.
            Assert.True(MgntW32.Contains("Arial Black", "arial"));
            Assert.True(MgntW32.Contains("Free Sans", "^free.sans$"));
            Assert.False(MgntW32.Contains("Tahoma", "^ahoma"));
            Assert.False(MgntW32.Contains(" ", " "));
            Assert.False(MgntW32.Contains(null, "x"));
        }
    }

    /// <summary>
    /// Runs before every other collection: libgdiplus keeps the first font list a process makes.
    /// </summary>
    [Collection("1 fonts")]
    public class FontTests
    {
        /// <summary>
        /// FreeSans must ship in the fonts folder beside the test binaries and be absent from the
        /// system font path. Finding it afterward then shows that Install_Fonts made it listed.
        /// </summary>
        [Fact]
        public void Install_Fonts_Makes_An_Uninstalled_Font_Listed()
        {
            string font = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts", "FreeSans.ttf");
            Assert.True(File.Exists(font));
            Assert.False(File.Exists("/usr/share/fonts/truetype/freefont/FreeSans.ttf"));
            MgntW32.Install_Fonts(new[] { font });
            Assert.True(MgntW32.Font_Installed("FreeSans"));
            Assert.False(MgntW32.Font_Installed("No Such Font Family"));
        }
    }
}
