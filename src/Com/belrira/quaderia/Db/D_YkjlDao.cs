/*
 * Stores interface box records in st_dl_ykjl and finds the unprocessed ones (state 0), either by
 * RFID or, for manually sent rows with no RFID, oldest first. Add stamps each row with the current
 * batch. GetUpdateProcessSql returns text that sets state 1, which takes the row out of every
 * NoDel query and out of GetNotDealDataCount.
 */
using Com.Common;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class D_YkjlDao
    {
        private const string NoDel = "state=0";

        /// <summary>
        /// 新增接口数据，记入当前批次
        /// </summary>
        public void Add(D_Ykjl d)
        {
            // Overwrites whatever BatchId the caller set; when there is no current batch this
            // stores 0.
            d.BatchId = IdHelper.BatchId;
            SqlMdHelper.Create("").ExecuteNonQuery(
                "insert into st_dl_ykjl(id,batchId,rfid,custCode,custName,djCode,djName,weight,price,amount,export,createTime,state) " +
                "values(@id,@batchId,@rfid,@custCode,@custName,@djCode,@djName,@weight,@price,@amount,@export,@createTime,@state)",
                new MySqlParameter("@id", d.Id), new MySqlParameter("@batchId", d.BatchId), new MySqlParameter("@rfid", d.Rfid),
                new MySqlParameter("@custCode", d.CustCode), new MySqlParameter("@custName", d.CustName),
                new MySqlParameter("@djCode", d.DjCode), new MySqlParameter("@djName", d.DjName),
                new MySqlParameter("@weight", d.Weight), new MySqlParameter("@price", d.Price), new MySqlParameter("@amount", d.Amount),
                new MySqlParameter("@export", d.Export), new MySqlParameter("@createTime", d.CreateTime), new MySqlParameter("@state", d.State));
        }

        /// <summary>
        /// 未处理数据的RFID，最早的在前，不含空RFID
        /// </summary>
        public List<string> GetNoDelYkRfidList()
        {
            // A NULL rfid is dropped here too, because NULL<>'' is not true in SQL;
            // GetNoDelFirstHandYk picks up exactly those rows.
            return SqlMdHelper.Create("").GetList<D_Ykjl>($"select rfid from st_dl_ykjl where {NoDel} and rfid<>'' order by id")
                .Select(x => x.Rfid).ToList();
        }

        public List<D_Ykjl> GetNoDelByRfid(string rfid)
        {
            // Several unprocessed rows can share one RFID; they come back with the oldest id
            // first.
            return SqlMdHelper.Create("").GetList<D_Ykjl>($"select * from st_dl_ykjl where {NoDel} and rfid=@rfid order by id",
                new MySqlParameter("@rfid", rfid));
        }

        /// <summary>
        /// 最早一条人工发送（RFID为空）的未处理数据
        /// </summary>
        public D_Ykjl GetNoDelFirstHandYk()
        {
            return SqlMdHelper.Create("").GetList<D_Ykjl>($"select * from st_dl_ykjl where {NoDel} and (rfid is null or rfid='') order by id limit 1")
                .FirstOrDefault();
        }

        /// <summary>
        /// 该客商最近minutes分钟内的数据
        /// </summary>
        public List<D_Ykjl> GetByCustRfid(string custCode, float minutes)
        {
            // createTime holds DateTime.Now.ToString(), so the time window is applied after parsing it back.
            DateTime from = DateTime.Now.AddMinutes(-minutes);
            // This query filters on neither state nor batch, and rows whose createTime fails to
            // parse are dropped. Example: minutes 5 at 10:00 keeps rows from 9:55 onward.
            return SqlMdHelper.Create("").GetList<D_Ykjl>("select * from st_dl_ykjl where custCode=@custCode",
                    new MySqlParameter("@custCode", custCode))
                .Where(x => DateTime.TryParse(x.CreateTime, out DateTime t) && t >= from).ToList();
        }

        public string GetUpdateProcessSql(long id)
        {
            return $"update st_dl_ykjl set state=1 where id={id}";
        }

        public string GetDeleteSql()
        {
            // Deletes every row, whatever its state or batch.
            return "delete from st_dl_ykjl";
        }

        public int GetNotDealDataCount()
        {
            // Counts state 0 rows across all batches.
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar($"select count(*) from st_dl_ykjl where {NoDel}"));
        }
    }
}
