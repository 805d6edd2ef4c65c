/*
 * Holds the single st_param row of system settings; ParamDao caches it, and its Update rewrites
 * every column except Id, matching the row on Id.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 系统参数（st_param，一行）
    /// </summary>
    public class Param
    {
        public long Id { get; set; }

        public string SocketIp { get; set; }

        public int SocketPort { get; set; }

        public float MinGrandYyOpWeight { get; set; }

        public float PerPackageWeight { get; set; }

        public float PerKuanMaxWeight { get; set; }

        public float PerGetWeight { get; set; }

        public int HisDataCount { get; set; }

        public int UseRfid { get; set; }

        public int GoBackFlag { get; set; }
    }
}
