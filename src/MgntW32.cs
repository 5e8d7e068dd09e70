/*
 * Static helpers that read hardware and network details through WMI, register font files with GDI
 * and test strings against regular expressions. Each hardware reader runs one WMI query and folds
 * the results into a display string, swallowing enumeration errors so a partial or default string
 * comes back. GetAllIPv4 joins two queries in the StandardCimv2 namespace, pairing each matching
 * interface with its addresses. Font_Installed and Is_IPV4 both end in regex matching,
 * Font_Installed through Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace AC1Play
{
    class MgntW32
    {
        /// <summary>
        /// CharSet.Auto binds to the Unicode entry point on current Windows; Install_Fonts discards
        /// the returned count of added fonts.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int AddFontResource(string filename);
        //-----------------------------------
        public static string GetUID()
        {
            // Returned as it stands when no IP-enabled adapter is found or reading fails.
            string uid = "Uknown";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select MACAddress from Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE"))
            {
                using (ManagementObjectCollection objCol = searcher.Get())
                {
                    try
                    {
                        // Only the first adapter is read; its MAC address text becomes the id.
                        foreach (ManagementObject obj in objCol)
                        {
                            uid = String.Format("{0}", obj["MACAddress"]);
                            break;
                        }
                    }
                    catch { }
                }
            }
            return uid;
        }
        //----------------------------------------
        public static string GetCPUInfo()
        {
            string res = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select Name from Win32_Processor"))
            {
                using (ManagementObjectCollection objCol = searcher.Get())
                {
                    try
                    {
                        foreach (ManagementObject obj in objCol)
                        {
                            // Every processor name is followed by a semicolon; no processors gives
                            // an empty string.
                            res += string.Format("{0};", obj["Name"]);
                        }
                    }
                    catch { }
                }
            }
            return res;
        }
        //------------------------------------
        public static string GetRAMInfo()
        {
            ulong ram = 0; int i = 0;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select Capacity from Win32_PhysicalMemory"))
            {
                using (ManagementObjectCollection objCol = searcher.Get())
                {
                    try
                    {
                        foreach (ManagementObject obj in objCol)
                        {
                            // Capacity arrives as a boxed 64-bit unsigned byte count, and the cast
                            // unboxes it, which needs the boxed type to be exactly ulong.
                            ram += (ulong)obj["Capacity"];
                            i++;
                        }
                    }
                    catch { }
                }
            }
            // Whole gigabytes, truncated: two 8 GiB modules total 17,179,869,184 bytes and give
            // 16GB (2EA).
            return $"{ram / (1024 * 1024 * 1024)}GB ({i}EA)";
        }
        //------------------------------
        public static string GetDriveInfo()
        {
            string res = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select Model, Size from Win32_DiskDrive"))
            {
                using (ManagementObjectCollection objCol = searcher.Get())
                {
                    try
                    {
                        foreach (ManagementObject obj in objCol)
                        {
                            // Each disk's size is truncated to whole gigabytes, so 500,107,862,016
                            // bytes gives 465GB; every entry ends with a semicolon.
                            res += string.Format("{0} ({1}GB);", obj["Model"], ((ulong)obj["Size"]) / (1024 * 1024 * 1024));
                        }
                    }
                    catch { }
                }
            }
            return res;
        }
        //-------------------------------------
        public static string GetVGAInfo()
        {
            string res = "";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select Name from Win32_VideoController"))
            {
                using (ManagementObjectCollection objCol = searcher.Get())
                {
                    try
                    {
                        foreach (ManagementObject obj in objCol)
                        {
                            res += string.Format("{0};", obj["Name"]);
                        }
                    }
                    catch { }
                }
            }
            return res;
        }
        //--------------------------------------
        public static List<MyIPv4> GetAllIPv4()
        {
            List<MyIPv4> list = new List<MyIPv4>();
            // Initialize ManagementScope
            ManagementScope scope = new ManagementScope(@"\\.\root\StandardCimv2");
            // Initialize ObjectQuery
            ObjectQuery interfaceQuery = new ObjectQuery("SELECT * FROM MSFT_NetIPInterface WHERE AddressFamily = 2 AND ConnectionState = 1");
            // Unlike the other readers there is no try here, so WMI errors reach the caller.
            using (ManagementObjectSearcher interfaceSearcher = new ManagementObjectSearcher(scope, interfaceQuery))
            {
                using (ManagementObjectCollection interfaces = interfaceSearcher.Get())
                {
                    foreach (ManagementObject netInterface in interfaces)
                    {
                        // Each interface's index is spliced into a second query that fetches its
                        // addresses of the same family.
                        ObjectQuery addressQuery = new ObjectQuery(string.Format("SELECT * FROM MSFT_NetIPAddress WHERE InterfaceIndex = {0} AND AddressFamily = 2", netInterface["InterfaceIndex"]));
                        using (ManagementObjectSearcher addressSearcher = new ManagementObjectSearcher(scope, addressQuery))
                        {
                            using (ManagementObjectCollection addresses = addressSearcher.Get())
                            {
                                foreach (ManagementObject address in addresses)
                                {
                                    string ipad = address["IPAddress"]?.ToString();
                                    // Loopback is skipped; every kept address carries its
                                    // interface's index, alias and metric.
                                    if (ipad != null && ipad != "127.0.0.1")
                                        list.Add(new MyIPv4()
                                        {
                                            IPv4 = ipad,
                                            Index = netInterface["InterfaceIndex"].ToString(),
                                            Name = netInterface["InterfaceAlias"].ToString(),
                                            Metric = Convert.ToInt32(netInterface["InterfaceMetric"])
                                        });
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }
        //------------------------------------
        public static void Install_Fonts(string[] fontfiles)
        {
            foreach (string fontfile in fontfiles)
            {
                _ = AddFontResource(fontfile);
            }
        }
        //----------------------------------
        public static bool Font_Installed(string fontname)
        {
            bool res = false;
            using (System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection())
            {
                foreach (var fontFamily in installedFontCollection.Families)
                {
                    // Contains treats fontname as a case-insensitive regex searched anywhere in
                    // the family name, so arial also matches Arial Black.
                    if (Contains(fontFamily.Name, fontname))
                    {
                        res = true;
                        break;
                    }
                }
            }
            return res;
        }
        //----------------------------------
        public static bool Is_IPV4(string ipaddr)
        {
            if (String.IsNullOrWhiteSpace(ipaddr)) return false;
            string pattern = @"^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
            return Regex.IsMatch(ipaddr, pattern);
        }
        //-----------------------------
        public static bool Contains(string text, string pattern)
        {
            if (String.IsNullOrWhiteSpace(text)) return false;
            // pattern is a regex, not literal text, so a dot in it matches any character; empty or
            // whitespace text returns false before matching.
            return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        }
    }
}
