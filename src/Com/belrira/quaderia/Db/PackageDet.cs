/*
 * Holds one st_packagedet row, a box within a package; PackageDetDao writes it as literal SQL
 * text.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 烟包明细（st_packagedet）
    /// </summary>
    public class PackageDet
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public long MasId { get; set; }

        public int PackageNo { get; set; }

        /// <summary>
        /// The ordering key for sending boxes out; GetNeedOutYk walks it upward.
        /// </summary>
        public int YkIndex { get; set; }

        public int Sequence { get; set; }

        public int PkFlag { get; set; }

        public string DjCode { get; set; }

        public int ChannelNo { get; set; }

        public long YkjlId { get; set; }

        public int YkNumber { get; set; }

        public float YkWeight { get; set; }

        public float OpWeight { get; set; }

        public int OpWeightType { get; set; }

        /// <summary>
        /// 0 until the SQL from GetUpdateOutSql sets it to 1.
        /// </summary>
        public int State { get; set; }

        public string OutTime { get; set; }
    }
}
