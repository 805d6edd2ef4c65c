/*
 * Reports whether the database can be reached by delegating to SqlMdHelper.CanConnect.
 */
using Com.Common;

namespace Com.belrira.quaderia.Db
{
    public class ConnectDao
    {
        /// <summary>
        /// 数据库能否连接
        /// </summary>
        public bool GetDbConnection()
        {
            return SqlMdHelper.Create("").CanConnect();
        }
    }
}
