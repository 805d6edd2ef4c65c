/*
 * Reads st_batch and builds SQL text for adding, closing and deleting a batch, and for moving it
 * into his_ tables. The write methods only return statements for the caller to run. BatchTables is
 * the shared list of st_ tables that carry batchId, so BatchDao's delete and HisBatchDao's copy
 * and delete always cover the same tables.
 */
using Com.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class BatchDao
    {
        /// <summary>
        /// 带批次号的业务表，删除批次时一同删除
        /// </summary>
        internal static readonly string[] BatchTables = { "st_dl_ykjl", "st_ykjl", "st_packagemas", "st_packagedet", "st_yyremain", "st_yyremainrecord" };

        public List<Batch> GetByList()
        {
            return SqlMdHelper.Create("").GetList<Batch>("select * from st_batch order by id");
        }

        public int GetCurMaxBatchCode()
        {
            // ifnull makes an empty table return 0 rather than a null scalar.
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar("select ifnull(max(batchCode),0) from st_batch"));
        }

        public string GetAddSql(Batch b)
        {
            return $"insert into st_batch(id,orderDate,batchCode,state,beginTime,endTime) values({b.Id},{SqlText.Quote(b.OrderDate)},{b.BatchCode},{b.State},{SqlText.Quote(b.BeginTime)},{SqlText.Quote(b.EndTime)})";
        }

        /// <summary>
        /// 只更新状态和结束时间
        /// </summary>
        public string GetUpdateSql(Batch b)
        {
            return $"update st_batch set state={b.State},endTime={SqlText.Quote(b.EndTime)} where id={b.Id}";
        }

        /// <summary>
        /// 删除批次及其所有业务数据
        /// </summary>
        public List<string> GetDeleteSql(long id)
        {
            var list = BatchTables.Select(t => $"delete from {t} where batchId={id}").ToList();
            // The st_batch row is deleted last, after every table keyed by its batchId.
            list.Add($"delete from st_batch where id={id}");
            return list;
        }
    }

    /// <summary>
    /// 历史数据：his_表与带批次号的st_表结构相同
    /// </summary>
    public class HisBatchDao
    {
        public List<string> GetInsertHisSqls(long id)
        {
            var list = new List<string> { $"insert into his_batch select * from st_batch where id={id}" };
            // Substring(3) drops the st_ prefix, so st_dl_ykjl is copied into his_dl_ykjl; select
            // * also relies on the columns being in the same order.
            list.AddRange(BatchDao.BatchTables.Select(t => $"insert into his_{t.Substring(3)} select * from {t} where batchId={id}"));
            return list;
        }

        public List<string> GetDeleteSqls(long id)
        {
            var list = BatchDao.BatchTables.Select(t => $"delete from his_{t.Substring(3)} where batchId={id}").ToList();
            list.Add($"delete from his_batch where id={id}");
            return list;
        }

        public List<Batch> GetHisBatchList()
        {
            return SqlMdHelper.Create("").GetList<Batch>("select id,orderDate from his_batch");
        }
    }
}
