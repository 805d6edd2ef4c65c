/*
 * Looks up remaining weight per grade and builds SQL text to add, update and log it. The text is
 * returned for the caller to run, and an empty record list yields an empty string.
 */
using Com.Common;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class YyRemainDao
    {
        public YyRemain GetByDjCode(string djCode)
        {
            // The query has no batchId filter, so a code present in several batches returns
            // whichever row the database gives first.
            return SqlMdHelper.Create("").GetList<YyRemain>("select * from st_yyremain where djCode=@djCode", new MySqlParameter("@djCode", djCode)).FirstOrDefault();
        }

        public YyRemain GetById(long id)
        {
            return SqlMdHelper.Create("").GetList<YyRemain>("select * from st_yyremain where id=@id", new MySqlParameter("@id", id)).FirstOrDefault();
        }

        public string GetAddSql(YyRemain r)
        {
            return $"insert into st_yyremain(id,batchId,djCode,weight,updateTime) values({r.Id},{r.BatchId},{SqlText.Quote(r.DjCode)},{SqlText.Num(r.Weight)},{SqlText.Quote(r.UpdateTime)})";
        }

        public string GetUpdateSql(YyRemain r)
        {
            // This update never changes BatchId or DjCode.
            return $"update st_yyremain set weight={SqlText.Num(r.Weight)},updateTime={SqlText.Quote(r.UpdateTime)} where id={r.Id}";
        }
    }

    public class YyRemainRecordDao
    {
        public string GetAddSql(List<YyRemainRecord> list)
        {
            if (list.Count == 0)
            {
                return string.Empty;
            }
            return "insert into st_yyremainrecord(id,batchId,djCode,packageMasId,packageNo,ykjlId,ykNumber,opWeight,opType,createTime) values" +
                string.Join(",", list.Select(r =>
                $"({r.Id},{r.BatchId},{SqlText.Quote(r.DjCode)},{r.PackageMasId},{SqlText.Num(r.PackageNo)},{r.YkjlId},{r.YkNumber},{SqlText.Num(r.OpWeight)},{r.OpType},{SqlText.Quote(r.CreateTime)})"));
        }
    }
}
