/*
 * Holds one row of st_batch; BatchDao writes it as literal SQL text, and IdHelper.Batch keeps the
 * current one.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 收购批次（st_batch）
    /// </summary>
    public class Batch
    {
        public long Id { get; set; }

        public string OrderDate { get; set; }

        public int BatchCode { get; set; }

        public int State { get; set; }

        public string BeginTime { get; set; }

        public string EndTime { get; set; }
    }
}
