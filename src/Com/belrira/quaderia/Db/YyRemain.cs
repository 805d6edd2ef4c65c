/*
 * Holds one st_yyremain row, the remaining weight for a grade; YyRemainDao rewrites only Weight
 * and UpdateTime.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 等级剩余烟叶（st_yyremain）
    /// </summary>
    public class YyRemain
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public string DjCode { get; set; }

        public float Weight { get; set; }

        public string UpdateTime { get; set; }
    }
}
