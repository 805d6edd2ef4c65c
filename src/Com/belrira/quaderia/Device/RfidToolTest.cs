/*
 * Test implementation of IRfidTool. Connect, Close and SetOutPower always return true without any
 * reader, and reads come from the database.
 */
using System.Collections.Generic;
using System.Linq;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 测试
    /// </summary>
    public class RfidToolTest : IRfidTool
    {
        public bool Close()
        {
            return true;
        }

        public bool Connect(string ip, int port)
        {
            return true;
        }

        /// <summary>
        /// Returns at most one tag: an empty list when the database has none, the list itself when
        /// it has exactly one, otherwise only the first entry.
        /// </summary>
        public List<string> ReadRfid()
        {
            var d = DbManager.D_Ykjl.GetNoDelYkRfidList();
            if (d == null || d.Count == 0)
                return new List<string>();
            if (d.Count == 1)
                return d;
            return new List<string>() { d.First() };
        }

        public bool SetOutPower(short power)
        {
            return true;
        }
    }
}
