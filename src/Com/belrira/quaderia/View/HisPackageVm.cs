/*
 * Holds one package row: float Weight and int YkCount are numeric, while OrderDate and CreateTime
 * are kept as strings.
 */
namespace Com.belrira.quaderia.View
{
    public class HisPackageVm
    {
        public string OrderDate { get; set; }
        public int BatchCode { get; set; }
        public long Id { get; set; }
        public int PackageNo { get; set; }
        public string DjCode { get; set; }
        public float Weight { get; set; }
        public int YkCount { get; set; }
        public string CreateTime { get; set; }
    }
}
