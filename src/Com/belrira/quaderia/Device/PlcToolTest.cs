/*
 * Simulated IPlcTool used in test mode, backed by the TestOpcManager singleton. That singleton
 * loads item definitions from xml/toolconfig/OpcUaConfig.xml and gives each item a zeroed int
 * array of its Length. Reads of a few item names return fixed patterns; all other reads return a
 * copy of the item's array. Writes copy into that array and are passed to SetItemAnalysis, which
 * mimics controller reactions such as echoing a written number into RfidRequestYkNumber and
 * InYkConfirmRequest. A background loop clears RfidRequestYkNumber[0] once no in-number write has
 * arrived for over 3 seconds.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// PLC工具类
    /// </summary>
    public class PlcToolTest : IPlcTool
    {
        /// <summary>
        /// 获取指定PLC的所有数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int[]> GetAllPlcData()
        {
            // Keys are ItemName only, so two read items with the same name on different PLC
            // indexes make Add throw. OperateType is compared case-insensitively, so "Read" and
            // "READ" both match.
            Dictionary<string, int[]> data = new Dictionary<string, int[]>();
            var readitems = TestOpcManager.Instance.OpcItems.Where(x => x.OperateType.ToLower().Equals("read"));
            foreach (var item in readitems)
            {
                int[] d = new int[item.Length];
                // The bool result is ignored; d is replaced through ref by a fresh array built by
                // the lookup.
                GetPlcData(item.PlcIndex, item.ItemName, ref d);
                data.Add(item.ItemName,d);
            }
            return data;
        }

        /// <summary>
        /// Reading Instance constructs the singleton on first use, which loads the XML and starts
        /// the worker; after that this is true for any plcIndex.
        /// </summary>
        public bool GetPlcConnection(int plcIndex)
        {
            return TestOpcManager.Instance != null;
        }

        /// <summary>
        /// Returns false and leaves data unchanged when no item matches both plcIndex and itemName.
        /// </summary>
        public bool GetPlcData(int plcIndex, string itemName, ref int[] data)
        {
            bool result = false;
            var item = TestOpcManager.Instance.OpcItems.Where(x => x.PlcIndex == plcIndex && x.ItemName == itemName).FirstOrDefault();
            if (item!=null)
            {
                // A new array is assigned, so the caller's original array is never written.
                data = new int[item.Length];
                switch (item.ItemName)
                {
                    // Every element reads 1 whatever was written.
                    case "InCanWriteFlag":
                        for (int i = 0; i < data.Length; i++)
                        {
                            data[i] = 1;
                        }
                        break;
                    // Only element 1 reads 1; an item Length below 2 makes this throw to the
                    // caller.
                    case "YkFlag":
                        data[1] = 1;
                        break;
                    // GtFault and WeightYkNumber always read as all zeros, ignoring writes.
                    case "GtFault":
                        break;
                    // Fixed values regardless of writes; the item Length must be at least 41, or
                    // the assignment to index 40 throws.
                    case "YkNumber":
                        //仓位占用
                        data[40] = 1;
                        //控制器到位状态
                        data[34] = 665;
                        data[35] = 664;
                        data[36] = 663;
                        //行驶轮检测
                        data[3] = 14;
                        data[4] = 13;
                        data[5] = 12;
                        data[6] = 11;
                        //托盘前后
                        data[13] = 10;
                        data[14] = 9;
                        data[15] = 8;
                        data[16] = 7;
                        break;
                    case "WeightYkNumber":
                        break;
                    default:
                        // Copies exactly Length values; SetPlcData keeps item.Data at that length.
                        for (int i = 0; i < data.Length; i++)
                        {
                            data[i] = item.Data[i];
                        }
                        break;
                }
                
                // True also for the fixed-pattern cases, not only for copies of stored data.
                result = true;

            }
            return result;
        }

        public int[] GetPlcData(int plcIndex, string itemName, int beginIndex, int dataLength)
        {
            // Unlike the ref overload, this always reads item.Data with no fixed simulated values;
            // errors, such as a slice past the item, are logged and thrown to the caller.
            int[] readdata = new int[dataLength];          
            try
            {
                var item = TestOpcManager.Instance.OpcItems.Where(x => x.PlcIndex == plcIndex && x.ItemName == itemName).FirstOrDefault();
                // With no matching item, dataLength zeros are returned without error.
                if(item!=null)
                {
                    switch (item.ItemName)
                    {
                        default:
                             // For example, beginIndex 2 and dataLength 3 copy item.Data[2..4]
                             // into readdata[0..2].
                             for (int i = beginIndex; i < beginIndex + dataLength; i++)
                            {
                                readdata[i - beginIndex] = item.Data[i];
                            }
                            break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Trace.Write(string.Format("{0}，plcindex:{1} 数据项名称:{2} 开始索引:{3} 长度：{4} 查询异常：{5}",MethodBase.GetCurrentMethod().DeclaringType.ToString(), plcIndex, itemName, beginIndex, dataLength, ex.Message), "error");
                throw;
            }
            return readdata;
        }

        public bool SetPlcData(int plcIndex, string itemName, int[] data)
        {
            bool result = false;
            // Returns false and writes nothing when no item matches plcIndex and itemName.
            var item = TestOpcManager.Instance.OpcItems.Where(x => x.PlcIndex == plcIndex && x.ItemName == itemName ).FirstOrDefault();
            if (item != null)
            {
                // Like a write to the controller, the values go into the item's own array from its
                // start; the rest keeps its values and the array keeps its configured Length.
                Array.Copy(data, item.Data, Math.Min(data.Length, item.Data.Length));
                // The reaction receives the full written array, not the truncated copy, and is
                // chosen by itemName alone.
                TestOpcManager.Instance.SetItemAnalysis(itemName,data);
                result = true;
                // Logged at "debug" with the values joined by '|'.
                Trace.Write(string.Format("{0}，plcindex:{1} 数据项名称:{2} 数据写入成功,数据内容：{3}", MethodBase.GetCurrentMethod().DeclaringType.ToString(), plcIndex, itemName, IntToString(data)), "debug");
            }
            return result;             
        }

        public bool SetPlcData(int plcIndex, string itemName, float[] data)
        {
            // A REAL is held as its 32 bits, like in the controller's data block.
            int[] d = new int[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // For example, 1.0f is stored as the int 1065353216.
                d[i] = BitConverter.ToInt32(BitConverter.GetBytes(data[i]), 0);
            }
            return SetPlcData(plcIndex, itemName, d);
        }

        public bool SetPlcData(int plcIndex, string itemName, short[] data)
        {
            // Each short widens to int without loss.
            int[] d = new int[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                d[i] = data[i];
            }
            return SetPlcData(plcIndex, itemName, d);
        }

        /// <summary>
        /// No connection exists to restore, so this always reports success.
        /// </summary>
        public bool ReConnectOpcUa(int plcIndex)
        {
            return true;
        }

       /// <summary>
       /// Joins values with '|': int[]{1,2,3} gives "1|2|3", a non-array gives its ToString, and
       /// null or an empty array gives an empty string.
       /// </summary>
       internal string  IntToString(object data)
        {
            string result = string.Empty;
            if (data == null)
            {
                return result;
            }
            object[] temparray=null;
            if (data.GetType().BaseType==typeof(Array))
            {
                Array newArray = (Array)data;
                if (newArray!=null)
                {
                    temparray = new object[newArray.Length];
                    newArray.CopyTo(temparray, 0);
                }
               
            }else
            {
                temparray = new object[1];
                temparray[0] = data;
            }

            foreach (var t in temparray)
            {
                result = result + t.ToString() + "|";             
            }

            if (!string.IsNullOrEmpty(result))
            {
                // Drops the trailing '|' left by the loop.
                return result.Substring(0, result.Length - 1);
            }

            else
            {
                return string.Empty;
            }

            

        }
    }

    /// <summary>
    /// Simulated controller state shared by every PlcToolTest, created on first access of Instance.
    /// </summary>
    public class TestOpcManager
    {

        private static TestOpcManager _instance;

        public static TestOpcManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TestOpcManager();
                }
                return _instance;
            }
        }

        private Task task;
        public List<PlcItemParam> OpcItems;
        /// <summary>
        /// Starts at construction, so the first clear of RfidRequestYkNumber happens 3 to 4 seconds
        /// after start-up.
        /// </summary>
        DateTime lastWriteInYkTime= DateTime.Now;
        public Queue<int> mergerQueue = new Queue<int>();
        internal TestOpcManager()
        {
            string xmlpath = "xml/toolconfig/OpcUaConfig.xml";
            // Each item gets a zeroed array of its configured Length, which the read and write
            // copies rely on.
            OpcItems = XmlHelper.GetXmlInfos<PlcItemParam>(xmlpath);
            foreach (var item in OpcItems)
            {
                item.Data = new int[item.Length];
            }
            //开启线程
            task = new Task(DoWork);
            task.Start();

        }

        private void DoWork()
        {
            // The loop never ends, so the task runs for the life of the process.
            while (true)
            {
                try
                {
                    //3秒超时清空入口余流号
                    if (DateTime.Now.Subtract(lastWriteInYkTime).TotalSeconds>3)
                    {
                        // Because the check runs once a second, the clear happens 3 to 4 seconds
                        // after the last WriteInYk or WriteInChannelYk.
                        this.OpcItems.Where(x => x.ItemName.Equals("RfidRequestYkNumber")).First().Data[0] = 0;
                    }
                }
                catch (Exception ex)
                {
                    // A missing RfidRequestYkNumber item makes First throw; this is logged and
                    // retried every second.
                    LogHelper.Error("TestOpcManager.DoWork()处理异常，" + ex.Message);
                }
                finally
                {
                    Thread.Sleep(1000);
                }
            }
        }


        /// <summary>
        /// Mimics the controller's reaction to a write, matched case-sensitively by item name;
        /// other names only keep the copied values.
        /// </summary>
        public void SetItemAnalysis(string itemName, int[] data)
        {
            switch (itemName)
            {
                case "StartDevice":
                    StartDevice(data);
                    break;
                case "WriteInYk":
                    DoWriteInYk(data);
                    break;
                case "WriteInChannelYk":
                    DoWriteInChannelYk(data);
                    break;
                case "WriteInYkConfirm":
                    // Clears the pending confirm request, so later reads of InYkConfirmRequest[0]
                    // give 0 until the next channel write.
                    this.OpcItems.Where(x => x.ItemName.Equals("InYkConfirmRequest")).First().Data[0] = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The float SetPlcData converts to ints first and so calls the int[] overload, not this
        /// one.
        /// </summary>
        public void SetItemAnalysis(string itemName, float[] data)
        {
        }

        /// <summary>
        /// 机构启动
        /// </summary>
        /// <param name="data"></param>
        private void StartDevice(int[] data)
        {
            // StartDeviceStatus[0] becomes 1 only when data[0] is exactly 1; for example, 2 gives
            // 0.
            var item = OpcItems.Where(x => x.ItemName.Equals("StartDeviceStatus")).First();
            if (data[0] == 1)
            {
                item.Data[0] = 1;
            }
            else
            {
                item.Data[0] = 0;
            }
        }

        private void DoWriteInYk(int[] data)
        {          
            // Echoes the written number as the request number and restarts the 3-second clear
            // timer.
            this.OpcItems.Where(x => x.ItemName.Equals("RfidRequestYkNumber")).First().Data[0] = data[0];
            lastWriteInYkTime = DateTime.Now;
        }
        private void DoWriteInChannelYk(int[] data)
        {
            this.OpcItems.Where(x => x.ItemName.Equals("RfidRequestYkNumber")).First().Data[0] = data[0];
            lastWriteInYkTime = DateTime.Now;
            // The same number also becomes the confirm request, which the timer does not clear;
            // only a WriteInYkConfirm write resets it.
            this.OpcItems.Where(x => x.ItemName.Equals("InYkConfirmRequest")).First().Data[0] = data[0];
        }
    }

}
