/*
 * Holds one query result row as plain get/set properties, so a grid can bind its columns by
 * property name; the date and time fields are kept as strings, not DateTime values.
 */
namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 烟框记录查询行，State为状态名称
    /// </summary>
    public class HisYkjlVm
    {
        public string OrderDate { get; set; }
        public int BatchCode { get; set; }
        public string Rfid { get; set; }
        public int Number { get; set; }
        public string DjCode { get; set; }
        public float Weight { get; set; }
        public int ChannelNo { get; set; }
        public string InTime { get; set; }
        public string CreatePackageTime { get; set; }
        public string OutTime { get; set; }
        public string State { get; set; }
    }
}
