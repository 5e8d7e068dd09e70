/*
 * Plain container of six string properties, four links, a version and a message, with no behavior.
 */
namespace AC1Play
{
    public class MyInfo
    {
        public string LINK_AOE { get; set; }
        public string LINK_CS1 { get; set; }
        public string LINK_APP { get; set; }
        public string LINK_VPN { get; set; }
        public string VERSION { get; set; }
        public string MESSAGE { get; set; }
    }
}
