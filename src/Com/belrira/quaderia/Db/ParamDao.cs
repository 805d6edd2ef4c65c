/*
 * Reads and updates the settings row, and reads the channel table. The parameter row is read
 * lazily into _param and read again after each Update, so Param reflects writes made through this
 * instance but not changes made to the table by other means.
 */
using Com.Common;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Db
{
    public class ParamDao
    {
        private Param _param;

        /// <summary>
        /// 当前参数，首次读取后缓存，Update后重新读取
        /// </summary>
        public Param Param
        {
            get
            {
                // If st_param is empty, Get returns null, _param stays null and every read queries
                // again.
                if (_param == null)
                {
                    _param = Get();
                }
                return _param;
            }
        }

        public Param Get()
        {
            // With several rows, only the one with the lowest id is used.
            return SqlMdHelper.Create("").GetList<Param>("select * from st_param order by id limit 1").FirstOrDefault();
        }

        public void Update(Param p)
        {
            SqlMdHelper.Create("").ExecuteNonQuery(
                "update st_param set socketIp=@socketIp,socketPort=@socketPort,minGrandYyOpWeight=@minGrandYyOpWeight,perPackageWeight=@perPackageWeight," +
                "perKuanMaxWeight=@perKuanMaxWeight,perGetWeight=@perGetWeight,hisDataCount=@hisDataCount,useRfid=@useRfid,goBackFlag=@goBackFlag where id=@id",
                new MySqlParameter("@socketIp", p.SocketIp), new MySqlParameter("@socketPort", p.SocketPort),
                new MySqlParameter("@minGrandYyOpWeight", p.MinGrandYyOpWeight), new MySqlParameter("@perPackageWeight", p.PerPackageWeight),
                new MySqlParameter("@perKuanMaxWeight", p.PerKuanMaxWeight), new MySqlParameter("@perGetWeight", p.PerGetWeight),
                new MySqlParameter("@hisDataCount", p.HisDataCount), new MySqlParameter("@useRfid", p.UseRfid),
                new MySqlParameter("@goBackFlag", p.GoBackFlag), new MySqlParameter("@id", p.Id));
            // Re-reading instead of keeping p makes the cache hold what the table now contains; if
            // no row matched p.Id, the cache holds the first row unchanged.
            _param = Get();
        }
    }

    public class ChannelDao
    {
        /// <summary>
        /// 烟道号 → 烟道
        /// </summary>
        public Dictionary<int, Channel> Map
        {
            get
            {
                // Built fresh on every read; ToDictionary throws if two rows share a channelNo.
                return SqlMdHelper.Create("").GetList<Channel>("select * from st_channel order by channelNo").ToDictionary(x => x.ChannelNo);
            }
        }
    }
}
