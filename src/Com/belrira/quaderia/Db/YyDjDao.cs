/*
 * Reads and writes grade rows with parameterised SQL that runs at once. Add and Update share one
 * parameter set, and Update uses @id only in its where clause.
 */
using Com.Common;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class YyDjDao
    {
        public YyDj GetByDjCode(string djCode)
        {
            // There is no order by, so if two rows share a djCode, which one comes first is up to
            // the database.
            return SqlMdHelper.Create("").GetList<YyDj>("select * from st_yydj where djCode=@djCode", new MySqlParameter("@djCode", djCode)).FirstOrDefault();
        }

        public YyDj GetByDjFlag(int djFlag)
        {
            // Returns null when no grade has this flag.
            return SqlMdHelper.Create("").GetList<YyDj>("select * from st_yydj where djFlag=@djFlag", new MySqlParameter("@djFlag", djFlag)).FirstOrDefault();
        }

        public List<YyDj> GetList()
        {
            return SqlMdHelper.Create("").GetList<YyDj>("select * from st_yydj order by id");
        }

        public void Add(YyDj dj)
        {
            SqlMdHelper.Create("").ExecuteNonQuery("insert into st_yydj(id,djCode,djName,djFlag,perWeight,state) values(@id,@djCode,@djName,@djFlag,@perWeight,@state)",
                Parameters(dj));
        }

        public void Update(YyDj dj)
        {
            SqlMdHelper.Create("").ExecuteNonQuery("update st_yydj set djCode=@djCode,djName=@djName,djFlag=@djFlag,perWeight=@perWeight,state=@state where id=@id",
                Parameters(dj));
        }

        /// <summary>
        /// Building the array in one place keeps the parameters in step with both statements; a
        /// renamed parameter must match its @ placeholder in each.
        /// </summary>
        private static MySqlParameter[] Parameters(YyDj dj)
        {
            return new[] { new MySqlParameter("@id", dj.Id), new MySqlParameter("@djCode", dj.DjCode), new MySqlParameter("@djName", dj.DjName),
                new MySqlParameter("@djFlag", dj.DjFlag), new MySqlParameter("@perWeight", dj.PerWeight), new MySqlParameter("@state", dj.State) };
        }
    }
}
