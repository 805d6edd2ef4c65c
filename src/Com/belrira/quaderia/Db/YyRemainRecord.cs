/*
 * Holds one st_yyremainrecord row that logs a change to a grade's remaining weight, along with the
 * package and box it came from; YyRemainRecordDao writes these rows in bulk.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 剩余烟叶变动记录（st_yyremainrecord）
    /// </summary>
    public class YyRemainRecord
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public string DjCode { get; set; }

        public long PackageMasId { get; set; }

        public float PackageNo { get; set; }

        public long YkjlId { get; set; }

        public int YkNumber { get; set; }

        public float OpWeight { get; set; }

        public int OpType { get; set; }

        public string CreateTime { get; set; }
    }
}
