// Stand-in for the Windows-only System.Management (WMI), which Mono does not implement. It reads the
// WQL that the launcher sends, "select <columns or *> from <class> [where <name> = <value> [and ...]]",
// and answers from this Linux machine (/proc, /sys and System.Net.NetworkInformation) with WMI's types.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementScope
    {
        /// <summary>
        /// This stub ignores the path. In WMI, the scope names the namespace the query runs
        /// against.
        /// </summary>
        public ManagementScope(string path) { }
    }

    public class ObjectQuery
    {
        internal readonly string Text;

        public ObjectQuery(string query) { Text = query; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties) { this.properties = properties; }

        /// <summary>
        /// An unknown property name throws KeyNotFoundException in this stub, whereas WMI throws
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] => properties[propertyName];
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects) { this.objects = objects; }

        public IEnumerator<ManagementObject> GetEnumerator() => objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString) { query = queryString; }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(query.Text) { }

        /// <summary>
        /// This stub understands only a select-from with an optional where made of name = value
        /// conditions joined by "and". A where using "or", "like" or "&lt;&gt;" is accepted by WMI
        /// but is not evaluated as WMI would.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match wql = Regex.Match(query, @"^\s*select\s+(.+?)\s+from\s+(\w+)(?:\s+where\s+(.+?))?\s*$", RegexOptions.IgnoreCase);
            if (!wql.Success) throw new ArgumentException("Invalid query: " + query);
            string[][] conditions = wql.Groups[3].Success
                ? Regex.Split(wql.Groups[3].Value, @"\s+and\s+", RegexOptions.IgnoreCase).Select(c => c.Split('=').Select(s => s.Trim()).ToArray()).ToArray()
                : new string[0][];
            string columns = wql.Groups[1].Value.Trim();
            var objects = new List<ManagementObject>();
            foreach (Dictionary<string, object> row in Rows(wql.Groups[2].Value))
            {
                if (conditions.All(c => row.TryGetValue(c[0], out object value)
                    && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), c[1].Trim('\'', '"'), StringComparison.OrdinalIgnoreCase)))
                {
                    objects.Add(new ManagementObject(columns == "*" ? row
                        : columns.Split(',').Select(c => c.Trim()).ToDictionary(c => c, c => row[c], StringComparer.OrdinalIgnoreCase)));
                }
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose() { }

        private static IEnumerable<Dictionary<string, object>> Rows(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "win32_networkadapterconfiguration":
                    return NetworkInterface.GetAllNetworkInterfaces().Select(n => Row(
                        "MACAddress", string.Join(":", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))),
                        "IPEnabled", n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetIPProperties().UnicastAddresses.Count > 0));
                case "win32_processor":
                    return Processors();
                case "win32_physicalmemory":
                    // WMI returns one row per memory module. This stub returns a single row
                    // holding the machine's total memory.
                    ulong kb = ulong.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemTotal:\s*(\d+)").Groups[1].Value);
                    return new[] { Row("Capacity", kb * 1024) };
                case "win32_diskdrive":
                    return Directory.GetDirectories("/sys/block").Where(d => Directory.Exists(Path.Combine(d, "device"))).Select(d => Row(
                        "Model", ReadOr(Path.Combine(d, "device/model"), Path.GetFileName(d)),
                        "Size", ulong.Parse(File.ReadAllText(Path.Combine(d, "size")).Trim()) * 512));
                case "win32_videocontroller":
                    return Directory.Exists("/sys/class/drm")
                        ? Directory.GetDirectories("/sys/class/drm").Where(d => Regex.IsMatch(Path.GetFileName(d), @"^card\d+$") && Directory.Exists(Path.Combine(d, "device")))
                            .Select(d => Row("Name", Regex.Match(ReadOr(Path.Combine(d, "device/uevent"), ""), "^DRIVER=(.+)$", RegexOptions.Multiline).Groups[1].Value + " " + Path.GetFileName(d)))
                        : Enumerable.Empty<Dictionary<string, object>>();
                case "msft_netipinterface":
                    return IPv4Interfaces().Select(n => Row(
                        "InterfaceIndex", Index(n), "InterfaceAlias", n.Name, "InterfaceMetric", Metric(n.Name), "AddressFamily", (ushort)2,
                        "ConnectionState", (byte)(Convert.ToInt32(ReadOr("/sys/class/net/" + n.Name + "/flags", "0"), 16) & 1)));
                case "msft_netipaddress":
                    return IPv4Interfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                        .Select(a => Row("InterfaceIndex", Index(n), "AddressFamily", (ushort)2, "IPAddress", a.Address.ToString())));
                default:
                    // An unknown class throws ArgumentException here, whereas WMI reports an
                    // invalid class through ManagementException.
                    throw new ArgumentException("Invalid class: " + className);
            }
        }

        // One row for each physical processor; where /proc/cpuinfo names none (Arm), the architecture.
        private static IEnumerable<Dictionary<string, object>> Processors()
        {
            List<Dictionary<string, object>> rows = Regex.Split(File.ReadAllText("/proc/cpuinfo"), @"\n\s*\n")
                .Select(block => new { Id = Field(block, "physical id"), Name = Field(block, "model name") })
                .Where(p => p.Name != "").GroupBy(p => p.Id).Select(g => Row("Name", g.First().Name)).ToList();
            return rows.Count > 0 ? rows : new List<Dictionary<string, object>> { Row("Name", RuntimeInformation.OSArchitecture.ToString()) };
        }

        private static string Field(string block, string name)
        {
            return Regex.Match(block, "^" + name + @"\s*:\s*(.*?)\s*$", RegexOptions.Multiline).Groups[1].Value;
        }

        private static IEnumerable<NetworkInterface> IPv4Interfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
        }

        private static uint Index(NetworkInterface n)
        {
            return uint.Parse(ReadOr("/sys/class/net/" + n.Name + "/ifindex", "0"));
        }

        // The metric of the interface's default route (destination 00000000) in /proc/net/route, else 0.
        private static uint Metric(string name)
        {
            string route = File.ReadAllLines("/proc/net/route").Select(l => l.Split('\t').Select(f => f.Trim()).ToArray())
                .FirstOrDefault(f => f.Length > 6 && f[0] == name && f[1] == "00000000")?[6];
            return route == null ? 0 : uint.Parse(route);
        }

        private static string ReadOr(string file, string fallback)
        {
            return File.Exists(file) ? File.ReadAllText(file).Trim() : fallback;
        }

        private static Dictionary<string, object> Row(params object[] pairs)
        {
            var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < pairs.Length; i += 2) row[(string)pairs[i]] = pairs[i + 1];
            return row;
        }
    }
}
