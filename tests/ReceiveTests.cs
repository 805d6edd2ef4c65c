/*
 * Checks how received crate records are stored, whether they are sent as newline-separated JSON to
 * a started SocketService or published as D_YkjlEvent on the EventBus; each record ends as a
 * st_dl_ykjl row of the current batch.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Quaderia.Tests
{
    public class ReceiveTests
    {
        public ReceiveTests()
        {
            Line.Reset();
            Line.StartSort();
        }

        /// <summary>
        /// Builds one record as a sender would, changing only rfid and weight; a null rfid is
        /// serialized as JSON null.
        /// </summary>
        private static string Json(string rfid, string weight)
        {
            return JsonConvert.SerializeObject(new { farmercd = "F01", farmername = "张三", enlevel = "B1F", cnlevel = "上桔一", rfid, weight, price = "20", amount = "510", export = "3" });
        }

        private static int Count()
        {
            return Line.Rows<D_Ykjl>("select id from st_dl_ykjl").Count;
        }

        [Fact]
        public void Records_sent_over_tcp_are_stored()
        {
            var service = new SocketService();
            Assert.True(service.Start("127.0.0.1", 19999));
            try
            {
                using (var client = new TcpClient("127.0.0.1", 19999))
                {
                    // Both records go in one write and are split at the newlines; the test waits
                    // for two rows because storing happens off this thread.
                    byte[] bytes = Encoding.UTF8.GetBytes(Json("E0A1", "25.5") + "\n" + Json("E0A2", "26") + "\n");
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    Line.WaitFor(() => Count() == 2);
                }
            }
            finally
            {
                // In finally, so the service is stopped even when the wait or an assert fails.
                service.Stop();
            }
            // The lookup uses the lower-case rfid and still finds the record sent as E0A1.
            D_Ykjl d = DbManager.D_Ykjl.GetNoDelByRfid("e0a1").Single();
            Assert.Equal(("F01", "张三", "B1F", "上桔一", "25.5", "20", "510", "3", 0, IdHelper.BatchId),
                (d.CustCode, d.CustName, d.DjCode, d.DjName, d.Weight, d.Price, d.Amount, d.Export, d.State, d.BatchId));
        }

        [Fact]
        public void Repeats_and_bad_input_store_nothing()
        {
            foreach (string msg in new[] { Json("E1", "25"), Json("E1", "25"), Json("E1", "26"), "not json", Json(null, "25"), Json("LAST", "1") })
            {
                EventBus.Instance.Publish(new D_YkjlEvent { YkjlJsonStr = msg });
            }
            // The worker takes messages in order, so once the last is stored the others are done.
            Line.WaitFor(() => DbManager.D_Ykjl.GetNoDelByRfid("last").Count == 1);
            // The exact repeat is dropped and a new weight for E1 is kept, while the bad JSON and
            // the null rfid store nothing, which leaves three rows.
            Assert.Equal(new[] { "25", "26" }, DbManager.D_Ykjl.GetNoDelByRfid("e1").Select(x => x.Weight));
            Assert.Equal(3, Count());
            string log = File.ReadAllText(Path.Combine("log", DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("烟农代码：F01存在rfid:e1 烟叶等级：B1F 重量：25的烟框数据", log);
        }
    }
}
