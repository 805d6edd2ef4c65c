/*
 * Holds one st_packagemas row, a package header; PackageMasDao inserts it and looks it up by id.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 烟包（st_packagemas）
    /// </summary>
    public class PackageMas
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public int PackageNo { get; set; }

        public string DjCode { get; set; }

        public float Weight { get; set; }

        public int YkCount { get; set; }

        public string CreateTime { get; set; }
    }
}
