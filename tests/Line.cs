/*
 * Shared harness for all tests: the program boots once per test run, and a reset before each test
 * returns the database and the simulated PLC to a fixed baseline. Its helpers publish in/out
 * events and wait for the worker, read PLC items, start a sort, and insert grades, interface
 * records and crates. Other helpers close warning boxes during dialog tests and read rows mapped
 * onto entity types. The assembly attribute turns off parallel collections, so every test uses the
 * one database and the one SortDevice in sequence.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Handler;
using Com.belrira.quaderia.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quaderia.Tests
{
    /// <summary>
    /// The program as Program.Main joins it (handlers on the bus, InitService.Init), started once per
    /// run, and the means to put the database and the simulated PLC back to their start.
    /// </summary>
    public static class Line
    {
        /// <summary>
        /// Read and set only under the lock on typeof(Line), so concurrent first calls start the
        /// program once.
        /// </summary>
        private static bool _started;

        public static void Start()
        {
            lock (typeof(Line))
            {
                if (_started)
                {
                    return;
                }
                // Relative paths the program opens resolve against the folder of the test
                // binaries, not the runner's working folder.
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // Handlers are subscribed before Init, so events published from Init onward
                // already find them.
                EventBus.Instance.Subscribe<InOrOutEvent>(new InOrOutHandler());
                EventBus.Instance.Subscribe<OpWeightRequestEvent>(new OpWeightHandler());
                EventBus.Instance.Subscribe<D_YkjlEvent>(new ReceiveYkjlHandler());
                ServiceManager.Init.Init();
                // Set only after Init returns, so if Init throws, the next call tries the start
                // again.
                _started = true;
            }
        }

        /// <summary>
        /// Stops the poll, waits for the in/out thread, empties the st_ tables, restores st_param and
        /// the simulator's items, and leaves no current batch.
        /// </summary>
        public static void Reset()
        {
            Start();
            SortDevice sort = SortDevice.Instance;
            // Polling is switched off, and the wait lets a running poll and any in/out job finish,
            // so nothing writes while the tables are cleared.
            sort.IsCanQuery = false;
            WaitFor(() => sort.QueryFinish && sort.InOrOut.IsCanDoProcess);
            IdHelper.Batch = null;
            var sqls = new List<string>();
            // Empties each batch table plus st_batch and its his_ twin: Substring(3) drops the
            // "st_" prefix, so st_ykjl gives his_ykjl.
            foreach (var t in BatchDao.BatchTables.Append("st_batch"))
            {
                sqls.Add("delete from " + t);
                sqls.Add("delete from his_" + t.Substring(3));
            }
            sqls.Add("delete from st_yydj");
            sqls.Add("update st_channel set maxCacheCount=12");
            // The baseline parameters the tests rely on, such as hisDataCount 30, which one test
            // lowers to 1.
            sqls.Add("update st_param set socketIp='127.0.0.1',socketPort=9999,minGrandYyOpWeight=10,perPackageWeight=200,perKuanMaxWeight=5,perGetWeight=1,hisDataCount=30,useRfid=0,goBackFlag=0");
            // One transaction, so a failure rolls everything back, ExecuteTransaction returns
            // false and the assertion fails the test.
            Assert.True(SqlMdHelper.Create().ExecuteTransaction(sqls));
            DbManager.Param.Update(DbManager.Param.Get());
            // Every simulator item gets a fresh zero array of its declared length.
            foreach (var item in TestOpcManager.Instance.OpcItems)
            {
                item.Data = new int[item.Length];
            }
            // The in/out device's last crate number and RFID are cleared, so values from the
            // previous test don't carry over.
            sort.InOrOut.LastWriteInYkNumber = 0;
            sort.InOrOut.LastReadRfid = string.Empty;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 10)
        {
            // Polls every 20 ms and fails with "timed out" once the deadline passes; a condition
            // already true returns without sleeping.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Publishes an in/out event as the InOrOutDevice does and waits until the thread is done.
        /// </summary>
        public static void Process(InOrOutEvent evt)
        {
            InOrOutDevice device = SortDevice.Instance.InOrOut;
            // The item names are copied from the device, so the handler writes to the same PLC
            // items the device would.
            evt.DeviceCode = device.Code;
            evt.WriteInYkItemName = device.WriteInYkItemName;
            evt.WriteInChannelYkItemName = device.WriteInChannelYkItemName;
            evt.WriteInYkConfirmItemName = device.WriteInYkConfirmItemName;
            evt.WriteOutYkDataItemName = device.WriteOutYkDataItemName;
            evt.WriteOutYkWeightItemName = device.WriteOutYkWeightItemName;
            evt.WriteOutYkFinishFlagItemName = device.WriteOutYkFinishFlagItemName;
            // Cleared before publishing, so the wait cannot return before the handler has run and
            // set it back.
            device.IsCanDoProcess = false;
            EventBus.Instance.Publish(evt);
            WaitFor(() => device.IsCanDoProcess);
        }

        public static int[] Plc(string item)
        {
            int[] data = null;
            // Always reads from PLC index 1.
            SortDevice.Instance.PlcTool.GetPlcData(1, item, ref data);
            return data;
        }

        public static void StartSort()
        {
            // 200 is the success code from DeviceService.
            Assert.Equal(200, ServiceManager.Device.StartSort().Code);
        }

        public static void Grade(string djCode, int djFlag, float perWeight = 30, int state = 0)
        {
            // The id comes from Yitter's generator, so repeated grades don't collide.
            DbManager.YyDj.Add(new YyDj { Id = Yitter.IdGenerator.YitIdHelper.NextId(), DjCode = djCode, DjName = djCode, DjFlag = djFlag, PerWeight = perWeight, State = state });
        }

        public static D_Ykjl Record(string rfid, string djCode, string weight, string custCode = "C1")
        {
            var d = new D_Ykjl { Id = Yitter.IdGenerator.YitIdHelper.NextId(), Rfid = rfid, CustCode = custCode, CustName = "张三", DjCode = djCode, DjName = djCode, Weight = weight, Price = "10", Amount = "100", Export = "", CreateTime = DateTime.Now.ToString(), State = 0 };
            DbManager.D_Ykjl.Add(d);
            return d;
        }

        /// <summary>A crate already in a channel (state 1 unless given).</summary>
        public static Ykjl Crate(int number, string djCode, float weight, int channelNo, int state = 1)
        {
            // The crate takes the current batch id and the RFID "r" plus its number (14 gives
            // r14). ExecuteTransaction returns false instead of throwing, hence the assertion.
            var yk = new Ykjl { Id = Yitter.IdGenerator.YitIdHelper.NextId(), BatchId = IdHelper.BatchId, Number = number, Rfid = "r" + number, DjCode = djCode, Weight = weight, ChannelNo = channelNo, State = state, InTime = DateTime.Now.ToString() };
            Assert.True(SqlMdHelper.Create().ExecuteTransaction(new List<string> { DbManager.Ykjl.GetAddSql(yk) }));
            return yk;
        }

        /// <summary>
        /// A started timer that closes each warning box, so a check that shows one returns; each
        /// warning's text is added to texts when given (Mono's message box holds it in msgbox_text).
        /// </summary>
        public static System.Windows.Forms.Timer CloseWarnings(List<string> texts = null)
        {
            // A Windows Forms timer ticks through the message loop, so it still runs while a modal
            // box pumps messages; each tick closes every open form titled 警告.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.Text == "警告").ToList())
                {
                    // The text is read by reflection from a non-public instance field of the
                    // message box form.
                    texts?.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            // The caller disposes the timer, as the dialog test does with using, and that stops
            // the closing.
            return timer;
        }

        public static List<T> Rows<T>(string sql, params IDataParameter[] ps) where T : new()
        {
            // Each call creates a new helper from the default connection string.
            return SqlMdHelper.Create().GetList<T>(sql, ps);
        }
    }
}
