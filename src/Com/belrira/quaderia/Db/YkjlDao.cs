/*
 * Reads and updates st_ykjl box records by number, RFID, grade and state. All reads go through
 * Query, which always sorts by ascending id. State changes either run at once (UpdateInConfirm,
 * Update) or come back as SQL text for the caller to run (GetUpdateCreatePackageSql sets 3,
 * GetUpdateOutSql sets 4).
 */
using Com.Common;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class YkjlDao
    {
        /// <summary>
        /// The where argument is pasted into the SQL text, so values must come in through ps as
        /// parameters, as every caller here does.
        /// </summary>
        private List<Ykjl> Query(string where, params MySqlParameter[] ps)
        {
            return SqlMdHelper.Create("").GetList<Ykjl>("select * from st_ykjl where " + where + " order by id", ps);
        }

        public Ykjl GetByNumber(int number)
        {
            // Numbers can repeat, and ids are ascending, so LastOrDefault returns the newest
            // record.
            return Query("number=@number", new MySqlParameter("@number", number)).LastOrDefault();
        }

        public int GetMaxNumber()
        {
            // An empty table gives 0.
            return Convert.ToInt32(SqlMdHelper.Create("").ExecuteScalar("select ifnull(max(number),0) from st_ykjl"));
        }

        /// <summary>
        /// 已写入库PLC的烟框确认进入烟道
        /// </summary>
        public void UpdateInConfirm(int number)
        {
            // The state=0 test makes the call do nothing for a box already past state 0, so
            // repeating it is harmless.
            SqlMdHelper.Create("").ExecuteNonQuery("update st_ykjl set state=1 where number=@number and state=0",
                new MySqlParameter("@number", number));
        }

        public void Update(Ykjl yk)
        {
            // Id, batchId and the time fields are left as they are.
            SqlMdHelper.Create("").ExecuteNonQuery(
                "update st_ykjl set number=@number,rfid=@rfid,djCode=@djCode,weight=@weight,channelNo=@channelNo,state=@state where id=@id",
                new MySqlParameter("@number", yk.Number), new MySqlParameter("@rfid", yk.Rfid), new MySqlParameter("@djCode", yk.DjCode),
                new MySqlParameter("@weight", yk.Weight), new MySqlParameter("@channelNo", yk.ChannelNo),
                new MySqlParameter("@state", yk.State), new MySqlParameter("@id", yk.Id));
        }

        public string GetAddSql(Ykjl yk)
        {
            return "insert into st_ykjl(id,batchId,number,rfid,djCode,weight,channelNo,state,inTime,createPackageTime,outTime) values(" +
                $"{yk.Id},{yk.BatchId},{yk.Number},{SqlText.Quote(yk.Rfid)},{SqlText.Quote(yk.DjCode)},{SqlText.Num(yk.Weight)},{yk.ChannelNo},{yk.State}," +
                $"{SqlText.Quote(yk.InTime)},{SqlText.Quote(yk.CreatePackageTime)},{SqlText.Quote(yk.OutTime)})";
        }

        /// <summary>
        /// 该RFID已入库（状态1）的烟框
        /// </summary>
        public List<Ykjl> GetListByRfidAndIn(string rfid)
        {
            return Query("rfid=@rfid and state=1", new MySqlParameter("@rfid", rfid));
        }

        public List<Ykjl> GetListByState(int state)
        {
            return Query("state=@state", new MySqlParameter("@state", state));
        }

        /// <summary>
        /// 状态为state或已写入库PLC（0）的烟框
        /// </summary>
        public List<Ykjl> GetListByStateAndInit(int state)
        {
            // With state 0 this gives the same rows as GetListByState(0).
            return Query("(state=@state or state=0)", new MySqlParameter("@state", state));
        }

        public List<Ykjl> GetListByDjCodeAndState(string djCode, int state)
        {
            return Query("djCode=@djCode and state=@state", new MySqlParameter("@djCode", djCode), new MySqlParameter("@state", state));
        }

        public string GetUpdateCreatePackageSql(long id)
        {
            // The timestamp uses the current culture's date format.
            return $"update st_ykjl set state=3,createPackageTime={SqlText.Quote(DateTime.Now.ToString())} where id={id}";
        }

        public string GetUpdateOutSql(long id)
        {
            return $"update st_ykjl set state=4,outTime={SqlText.Quote(DateTime.Now.ToString())} where id={id}";
        }

        /// <summary>
        /// 未出库（状态0到3）的烟框数量
        /// </summary>
        public long GetNotOutCount()
        {
            // Counts every batch; boxes in state 4 are excluded.
            return Convert.ToInt64(SqlMdHelper.Create("").ExecuteScalar("select count(*) from st_ykjl where state in (0,1,2,3)"));
        }
    }
}
