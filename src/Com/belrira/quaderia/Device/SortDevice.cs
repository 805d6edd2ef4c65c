/*
 * Integrated sorting-line device, reached through a singleton, that polls PLC 1 in an endless
 * loop. Each pass reads all PLC items in one call, updates the start-device flag, copies each
 * registered device's described slices into its PlcDatas, and then runs that device's own query.
 * While the PLC is disconnected, it retries the connection at most every 30 seconds. It also
 * offers a lazily created RFID tool, cached lookups of the first weighing and in/out devices in
 * AllDevices, and helpers that read the YkNumber item per channel or for positions 0–12.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Com.Common;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    public class SortDevice : IntegrateDevice
    {
        private bool _isStartDevice = false;
        private IRfidTool _rfidTool = null;
        private OpWeightDevice _opWeight = null;
        private InOrOutDevice _inOrOut = null;
        public static SortDevice Instance => CommonHelper.CreateSingleInstance<SortDevice>();

        public IRfidTool RfidTool
        {
            get
            {
                // The tool is created on first access by ToolFactory and reused afterwards; the
                // factory decides which IRfidTool implementation is returned.
                if (_rfidTool == null)
                {
                    _rfidTool = ToolFactory.CreateRfidTool();
                }
                return _rfidTool;
            }
        }

        /// <summary>
        /// Every PLC access in this class uses index 1, the PLC's position in the configuration
        /// file.
        /// </summary>
        public bool PlcConnection => PlcTool.GetPlcConnection(1);
        public bool DbConnection => DbManager.Connect.GetDbConnection();
        public bool IsStartDevice => this._isStartDevice;

        /// <summary>
        /// Only the batch state 正在收 counts as sorting; no batch means not sorting.
        /// </summary>
        public bool IsStartSort => IdHelper.Batch == null ? false : IdHelper.Batch.State == (int)EmBatchState.正在收;


        public OpWeightDevice OpWeight
        {
            get
            {
                if (this._opWeight == null)
                {
                    // Caches the first OpWeightDevice in AllDevices; when there is none, the null
                    // result is not cached, so the search repeats on every access.
                    this._opWeight = this.AllDevices.Where(x => x is OpWeightDevice).Select(x => x as OpWeightDevice).FirstOrDefault();
                }
                return this._opWeight;
            }

        }

        public InOrOutDevice InOrOut
        {
            get
            {
                if (this._inOrOut == null)
                {
                    this._inOrOut = this.AllDevices.Where(x => x is InOrOutDevice).Select(x => x as InOrOutDevice).FirstOrDefault();
                }
                return this._inOrOut;
            }
        }



        private DateTime lastPlcReConnectTime = DateTime.Now;

        public int BreakChannelNo { get; set; }

        public int InsertChannelNo { get; set; }

        public string UnKnowDjCode { get; set; }


        /// <summary>
        /// Maps channels 1–7 to four indexes in the YkNumber PLC array, stepping down by four per
        /// channel, e.g. channel 1 uses 37–40 and channel 7 uses 13–16.
        /// </summary>
        private Dictionary<int, int[]> _channelPositionMap = new Dictionary<int, int[]>()
        {
            { 1, new int[] {37,38,39,40}},
            { 2, new int[] {33,34,35,36}},
            { 3, new int[] {29,30,31,32}},
            { 4, new int[] {25,26,27,28}},
            { 5, new int[] {21,22,23,24}},
            { 6, new int[] {17,18,19,20}},
            { 7, new int[] {13,14,15,16}}
        };

        /// <summary>
        /// Channel n maps to position 13 − n, e.g. channel 7 → 6 and channel 1 → 12.
        /// </summary>
        public Dictionary<int,int> ChannelInPosMap=new Dictionary<int, int>()
        {
            {7,6},
            {6,7},
            {5,8},
            {4,9},
            {3,10},
            {2,11},
            {1,12}
        };

        public List<BaseDevice> AllDevices { get; set; }

        private readonly string _startDevicePlcItem = "StartDeviceStatus";

        private readonly string _plcItemName = "YkNumber";



        /// <summary>
        /// Returns the non-zero YkNumber values at the channel's four positions in map order; an
        /// unknown channel, a failed read or short data all give an empty list.
        /// </summary>
        public List<int> GetChannelYkList(int channelNo)
        {
            List<int> list = new List<int>();
            if (!_channelPositionMap.ContainsKey(channelNo))
                return list;

            // The buffer is passed by ref, so the tool can replace it, which is why its length is
            // checked again below.
            int[] datas = new int[60];

            if (!PlcTool.GetPlcData(1, _plcItemName, ref datas))
            {
                LogHelper.Error("获取烟道的烟框编号集合，PLC项：" + _plcItemName + " 数据失败");
                return list;
            }
            // The highest mapped index is 40, so at least 41 entries are needed before indexing.
            if (datas == null || datas.Length < 41)
            {
                LogHelper.Error("获取烟道的烟框编号集合，PLC项：" + _plcItemName + " 的数据长度小于41");
                return list;
            }
            //烟框编号不为0表示有烟框
            foreach (int position in _channelPositionMap[channelNo])
            {
                //空位上烟框编号等于0
                if(datas[position]>0)
                   list.Add(datas[position]);
            }
            return list;
        }

        /// <summary>
        /// Copies YkNumber entries 0–12; on a failed read or short data it returns 13 zeros, which
        /// look the same as all positions being empty.
        /// </summary>
        public int[] ComChannelYkList()
        {
            var d = new int[13];
            int[] datas = new int[60];

            if (!PlcTool.GetPlcData(1, _plcItemName, ref datas))
            {
                LogHelper.Error("获取公共烟道烟框编号集合,PLC项：" + _plcItemName + " 数据失败");
                return d;
            }
            if (datas == null || datas.Length < 13)
            {
                LogHelper.Error("获取公共烟道烟框编号集合,PLC项：" + _plcItemName + " 的数据长度小于13");
                return d;
            }
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = datas[i];
            }
            return d;
        }

        protected override void DoQuery()
        {
            while (true)
            {
                try

                {
                    // While querying is disabled, the loop only sleeps, and Sleep marks the query
                    // as finished.
                    if (!IsCanQuery)
                    {

                        Sleep();
                        continue;
                    }

                    // With PLC 1 down, a reconnect is tried at most once per 30 seconds, counted
                    // from the last attempt or from construction, and nothing else runs in that
                    // pass.
                    if (!PlcConnection)
                    {
                        Sleep();
                        //PLC连接断开进行重连
                        if (DateTime.Now.Subtract(lastPlcReConnectTime).TotalSeconds >= 30)
                        {
                            this.PlcTool.ReConnectOpcUa(1);
                            lastPlcReConnectTime = DateTime.Now;
                        }
                        continue;
                    }

                    // Stays false from here until the next Sleep call completes.
                    isQueryFinish = false;

                    //一次性读取PLC数据
                    var plcDatas = PlcTool.GetAllPlcData();

                    // The start-device flag is taken from the same snapshot before any device
                    // runs.
                    SetStartDeviceStatus(plcDatas);

                    foreach (BaseDevice device in AllDevices)
                    {
                        if (device.PlcDatas == null)
                            continue;
                        foreach (PlcDataDescribe describe in device.PlcDatas)
                        {
                            // Items missing from the snapshot keep their previous Data; an
                            // exception while slicing one item is traced and skipped, so the other
                            // items and devices still update.
                            if (plcDatas.Keys.Contains(describe.ItemName))
                            {
                                try
                                {
                                    describe.Data = this.GetPlcData(plcDatas[describe.ItemName], describe.BeginIndex, describe.DataLength);
                                }
                                catch (Exception e)
                                {
                                    Trace.Write(string.Format("获取plc数据项：{0} 数据异常,原因：{1}", describe.ItemName, e.Message), "error");
                                }
                            }
                        }
                        // Runs after all of this device's items are filled, even if some of them
                        // failed.
                        device.DoDeviceQuery();
                    }
                }
                catch (Exception e)
                {
                    Trace.Write(string.Format("{0}，业务设备状态查询错误,原因：{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, e.Message), "error");
                }
                finally
                {
                    // A continue inside try still runs this finally, so the disabled and
                    // disconnected paths sleep twice per loop.
                    Sleep();
                }
            }

        }

        /// <summary>
        /// Only the first value of StartDeviceStatus is used, and above zero means started; if the
        /// item is absent, the previous state is kept.
        /// </summary>
        private void SetStartDeviceStatus(Dictionary<string, int[]> opcDatas)
        {
            if (opcDatas.ContainsKey(_startDevicePlcItem))
            {
                var datas = opcDatas[_startDevicePlcItem];
                this._isStartDevice = datas[0] > 0;
            }
        }

        /// <summary>
        /// Waits queryInterval, then marks the query as finished.
        /// </summary>
        private void Sleep()
        {
            Thread.Sleep(queryInterval);
            this.isQueryFinish = true;
        }
    }
}
