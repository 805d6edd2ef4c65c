/*
 * Holds settings as plain auto-properties with no validation or defaults, so numbers start at zero
 * and strings at null until assigned.
 */
namespace Com.belrira.quaderia.View
{
    public class ParamVm
    {
        public long Id { get; set; }
        public string SocketIp { get; set; }
        public int SocketPort{ get; set;}
        public float MinGrandYyOpWeight{ get; set; }
        public float PerPackageWeight { get; set; }
        public float PerKuanMaxWeight { get; set; }
        public float PerGetWeight { get; set; }
        public int HisDataCount { get; set; }
        public string UseRfid { get; set; }
        public string GoBack { get; set; }
    }
}
