/*
 * Holds two record types: SysInfo mirrors one AC1LOGS row with every column as a string, for
 * Dapper to fill and the user grid to show, and IPsInfo pairs an address with a user name for the
 * rows of FormPing.
 */
namespace AC1Play
{
    public class SysInfo
    {
        public string UID { get; set; }
        public string CPU { get; set; }
        public string RAM { get; set; }
        public string VGA { get; set; }
        public string DISK { get; set; }
        public string IPV4 { get; set; }
        public string CONN { get; set; }
        public string USER { get; set; }
    }
    //-----------------------------
    public class IPsInfo
    {
        public System.Net.IPAddress IPv4 { get; set; }
        public string User { get; set; }

        public IPsInfo(System.Net.IPAddress ipad, string user)
        {
            IPv4 = ipad;
            User = user;
        }
    }
}
