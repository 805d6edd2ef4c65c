/*
 * Holds one st_dl_ykjl row received from the interface; weight, price and amount stay as text.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 接口接收的烟框数据（st_dl_ykjl）
    /// </summary>
    public class D_Ykjl
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public string Rfid { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string DjCode { get; set; }

        public string DjName { get; set; }

        public string Weight { get; set; }

        public string Price { get; set; }

        public string Amount { get; set; }

        public string Export { get; set; }

        /// <summary>
        /// GetByCustRfid parses this back, so it must stay in a form DateTime.TryParse can read.
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 0 while unprocessed, and 1 once the SQL from D_YkjlDao.GetUpdateProcessSql has run.
        /// </summary>
        public int State { get; set; }
    }
}
