/*
 * Holds one IPv4 address with its interface index, alias name and metric, as filled by GetAllIPv4.
 */
namespace AC1Play
{
    public class MyIPv4
    {
        public string Index { get; set; }
        public string IPv4 { get; set; }
        public string Name { get; set; }
        public int Metric { get; set; }
        public override string ToString()
        {
            return IPv4;
        }
    }
}
