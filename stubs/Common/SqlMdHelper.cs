// Stand-in for the maker's Com.Common SqlMdHelper (not served by any registry): runs SQL on the
// MariaDB/MySQL database of App.config's connection string through MySqlConnector.
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace Com.Common
{
    public class SqlMdHelper
    {
        private readonly string _connStr;

        private SqlMdHelper(string connStr)
        {
            _connStr = connStr;
        }

        /// <summary>An empty name takes the connection string named "default".</summary>
        public static SqlMdHelper Create(string name = "")
        {
            var setting = ConfigurationManager.ConnectionStrings[string.IsNullOrEmpty(name) ? "default" : name];
            if (setting == null)
            {
                throw new Exception($"App.config中未配置数据库连接[{name}]");
            }
            return new SqlMdHelper(setting.ConnectionString);
        }

        /// <summary>Opens and closes one connection; false when the database cannot be reached.</summary>
        public bool CanConnect()
        {
            try
            {
                using (var conn = new MySqlConnection(_connStr))
                {
                    conn.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Rows mapped onto T: each column sets the property of the same name, case-insensitively.</summary>
        public List<T> GetList<T>(string sql, params IDataParameter[] ps) where T : new()
        {
            var list = new List<T>();
            using (var conn = Open())
            using (var cmd = Command(conn, sql, ps))
            using (var reader = cmd.ExecuteReader())
            {
                var props = new PropertyInfo[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    props[i] = typeof(T).GetProperty(reader.GetName(i),
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                }
                while (reader.Read())
                {
                    var obj = new T();
                    for (int i = 0; i < props.Length; i++)
                    {
                        if (props[i] != null && props[i].CanWrite && !reader.IsDBNull(i))
                        {
                            Type type = Nullable.GetUnderlyingType(props[i].PropertyType) ?? props[i].PropertyType;
                            object value = reader.GetValue(i);
                            props[i].SetValue(obj, type.IsEnum ? Enum.ToObject(type, value)
                                : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                        }
                    }
                    list.Add(obj);
                }
            }
            return list;
        }

        public object ExecuteScalar(string sql, params IDataParameter[] ps)
        {
            using (var conn = Open())
            using (var cmd = Command(conn, sql, ps))
            {
                return cmd.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string sql, params IDataParameter[] ps)
        {
            using (var conn = Open())
            using (var cmd = Command(conn, sql, ps))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>All statements or none; an empty statement is skipped. A failure is logged and gives false.</summary>
        public bool ExecuteTransaction(List<string> sqls, IDataParameter[] ps = null)
        {
            try
            {
                using (var conn = Open())
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string sql in sqls)
                        {
                            if (string.IsNullOrWhiteSpace(sql))
                            {
                                continue;
                            }
                            using (var cmd = Command(conn, sql, ps))
                            {
                                cmd.Transaction = tran;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("执行数据库事务失败，" + ex.Message);
                return false;
            }
        }

        private MySqlConnection Open()
        {
            var conn = new MySqlConnection(_connStr);
            conn.Open();
            return conn;
        }

        private static MySqlCommand Command(MySqlConnection conn, string sql, IDataParameter[] ps)
        {
            var cmd = new MySqlCommand(sql, conn);
            if (ps != null)
            {
                foreach (var p in ps)
                {
                    // A parameter belongs to one command, so each statement gets its own copy.
                    cmd.Parameters.Add(new MySqlParameter(p.ParameterName, p.Value));
                }
            }
            return cmd;
        }
    }
}
