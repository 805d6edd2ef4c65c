/*
 * Covers the package header table st_packagemas and its box detail table st_packagedet. Numbering
 * helpers return the current maximum, and multi-row inserts are built as SQL text for the caller
 * to run. Detail rows are sent out one by one in ykIndex order through GetNeedOutYk and
 * GetUpdateOutSql.
 */
using Com.Common;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class PackageMasDao
    {
        public int GetMaxPackageNo()
        {
            // ifnull makes an empty table return 0 instead of a null scalar.
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar("select ifnull(max(packageNo),0) from st_packagemas"));
        }

        public string GetAddSql(List<PackageMas> list)
        {
            // An empty list yields an empty string rather than an insert with no values, so the
            // caller has to skip it.
            if (list.Count == 0)
            {
                return string.Empty;
            }
            // Each item becomes one tuple joined by commas, so two items give values(...),(...).
            return "insert into st_packagemas(id,batchId,packageNo,djCode,weight,ykCount,createTime) values" + string.Join(",", list.Select(m =>
                $"({m.Id},{m.BatchId},{m.PackageNo},{SqlText.Quote(m.DjCode)},{SqlText.Num(m.Weight)},{m.YkCount},{SqlText.Quote(m.CreateTime)})"));
        }

        public PackageMas GetById(long id)
        {
            return SqlMdHelper.Create("").GetList<PackageMas>("select * from st_packagemas where id=@id", new MySqlParameter("@id", id)).FirstOrDefault();
        }
    }

    public class PackageDetDao
    {
        public PackageDet GetByYkNumber(int ykNumber)
        {
            // The same ykNumber can appear more than once, so the newest row by id is returned.
            return SqlMdHelper.Create("").GetList<PackageDet>("select * from st_packagedet where ykNumber=@ykNumber order by id desc limit 1",
                new MySqlParameter("@ykNumber", ykNumber)).FirstOrDefault();
        }

        public int GetMaxYkIndex()
        {
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar("select ifnull(max(ykIndex),0) from st_packagedet"));
        }

        public string GetAddSql(List<PackageDet> list)
        {
            if (list.Count == 0)
            {
                return string.Empty;
            }
            return "insert into st_packagedet(id,batchId,masId,packageNo,ykIndex,sequence,pkFlag,djCode,channelNo,ykjlId,ykNumber,ykWeight,opWeight,opWeightType,state,outTime) values" +
                string.Join(",", list.Select(d =>
                $"({d.Id},{d.BatchId},{d.MasId},{d.PackageNo},{d.YkIndex},{d.Sequence},{d.PkFlag},{SqlText.Quote(d.DjCode)},{d.ChannelNo},{d.YkjlId},{d.YkNumber}," +
                $"{SqlText.Num(d.YkWeight)},{SqlText.Num(d.OpWeight)},{d.OpWeightType},{d.State},{SqlText.Quote(d.OutTime)})"));
        }

        /// <summary>
        /// 烟框序列大于last的第一条明细
        /// </summary>
        public PackageDet GetNeedOutYk(int last)
        {
            // Given the last ykIndex handled, this returns the next one, or null when none is
            // higher; for example, with indexes 3, 5 and 9, a last of 5 gives 9.
            return SqlMdHelper.Create("").GetList<PackageDet>("select * from st_packagedet where ykIndex>@last order by ykIndex limit 1",
                new MySqlParameter("@last", last)).FirstOrDefault();
        }

        public string GetUpdateOutSql(long id)
        {
            // State 1 marks the detail as out; the time is written in the current culture's
            // format.
            return $"update st_packagedet set state=1,outTime={SqlText.Quote(DateTime.Now.ToString())} where id={id}";
        }

        public int GetNoOutPackageCount()
        {
            // Counts across all batches.
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar("select count(*) from st_packagedet where state=0"));
        }
    }
}
