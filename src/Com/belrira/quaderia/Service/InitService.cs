/*
 * Brings the system up at startup. It reads the run mode and the current batch, connects the PLCs,
 * the RFID reader and the serial scale, then loads the device list and starts polling. Init calls
 * the steps in a fixed order because InitPlc reads the run mode that InitSysParam sets. Every step
 * except InitSysParam catches and logs its own exceptions, so one device failing does not stop the
 * later steps. Scale replies arrive through WeightReceive_OnWeightReceive, which writes them into
 * SortDevice.Instance.OpWeight.CurWeight.
 */
using Com.Common;
using Com.Toolkit.SiemensS7;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using System;
using System.Linq;
using System.Threading;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// 初始化服务
    /// </summary>
    public class InitService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            InitSysParam();
            InitPlc();
            InitRfid();
            InitWeight();
            InitSortDevice();
        }

        /// <summary>
        /// 初始化系统运行参数
        /// </summary>
        private void InitSysParam()
        {
            // Any value other than the two recognised ones falls back to development mode.
            var mode = AppConfigHelper.GetValueByKey("sysrunmodel");
            if (mode.Equals("生产"))
            {
                IdHelper.SysRunModel = EmSysRunModel.生产环境;
            }
            else if (mode.Equals("测试"))
            {
                IdHelper.SysRunModel = EmSysRunModel.测试环境;
            }
            else
            {
                IdHelper.SysRunModel = EmSysRunModel.开发环境;
            }

            var bhList = DbManager.Batch.GetByList();
            // With no batch, IdHelper.Batch is left as it is; with more than one, an error is
            // logged and none is adopted. Only a single batch becomes current.
            if (bhList.Count == 0)
            {
                return;
            }

            if (bhList.Count > 1)
            {
                LogHelper.Error("当前存在多个批次收购数据，请检查一下收购数据");
                return;
            }
            IdHelper.Batch = bhList.First();
        }


        /// <summary>
        /// 初始化PLC
        /// </summary>
        private void InitPlc()
        {
            try
            {
                // Development mode skips PLC connections entirely.
                if (IdHelper.SysRunModel == EmSysRunModel.开发环境) return;
                var plcList = XmlHelper.GetXmlInfos<PlcInfo>("xml/toolconfig/OpcUaConfig.xml");
                foreach (var plcInfo in plcList)
                {
                    // A false result from AddClinet is not logged. An exception stops the loop, so
                    // later entries are not added.
                    if (PlcManager.Instance.AddClinet(plcInfo))
                    {
                        LogHelper.Info($"初始化PLC{plcInfo.PlcIndex}连接成功");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error($"初始化PLC连接异常，{ex.Message}");
            }
        }

        /// <summary>
        /// 初始化RFID
        /// </summary>
        public void InitRfid()
        {
            try
            {
                var rfidip = AppConfigHelper.GetValueByKey("rfidip");
                var rfidTool = SortDevice.Instance.RfidTool;
                // rfidip must be "host:port"; without a colon, pair[1] throws and the catch logs
                // it.
                var pair = rfidip.Split(':');
                // Closing and pausing one second before connecting lets this method be called
                // again to reconnect.
                rfidTool.Close();
                Thread.Sleep(1000);
                bool conResult = rfidTool.Connect(pair[0], int.Parse(pair[1]));
                if (conResult)
                {
                    LogHelper.Info($"初始化RFID[{rfidip}]设备连接成功");
                    //设置功率
                    var rfidPower = AppConfigHelper.GetValueByKey("rfidpower");
                    // Power is set only after a successful connect, and the configured value must
                    // parse as a short.
                    var result = rfidTool.SetOutPower(short.Parse(rfidPower));
                    if (result)
                    {
                        LogHelper.Info($"RFID的输出功率设置为{rfidPower}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error($"初始化RFID设备异常，{ex.Message}");
            }
        }


        /// <summary>
        /// 初始化称重
        /// </summary>
        private void InitWeight()
        {
            try
            {
                // Port 2 becomes COM2 through SerialParam. Open reports failures only through
                // Trace, so WeightReceive.IsOpen is the way to know whether the port opened.
                int comPort = 2;
                ServiceManager.WeightReceive.Open(comPort);
                ServiceManager.WeightReceive.OnWeightReceive += WeightReceive_OnWeightReceive;
                LogHelper.Info("初始化称重台连接成功");
            }
            catch (Exception ex)
            {
                LogHelper.Error($"初始化称重设备异常，{ex.Message}");
            }
        }

        /// <summary>
        /// 称重设备数据接收委托
        /// </summary>
        private void WeightReceive_OnWeightReceive(S_CmdHelper cmd)
        {
            try
            {
                OpWeightDevice opWeight = SortDevice.Instance.OpWeight;
                // On success the field shows WeightStr, the reply's weight text with spaces
                // removed; otherwise it shows the parse message.
                if (cmd.IsSuccess)
                {
                    opWeight.CurWeight = cmd.WeightStr;
                }
                else
                {
                    opWeight.CurWeight = cmd.Msg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error($"收到称重数据异常，{ex.Message}");
            }
        }


        /// <summary>
        /// 初始化分拣设备
        /// </summary>
        public void InitSortDevice()
        {
            try
            {
                SortDevice sortDevice = SortDevice.Instance;

                sortDevice.BreakChannelNo = IdHelper.BackChannelNo;
                sortDevice.InsertChannelNo = IdHelper.InsertChannelNo;
                sortDevice.UnKnowDjCode = IdHelper.UnKnowDjCode;
                int queryInterval = 200;

                // Polling is paused, and this thread waits until the current query pass reports
                // QueryFinish, checking every 200 ms with no time limit. This way the device list
                // is not swapped while a pass uses it.
                sortDevice.IsCanQuery = false;
                while (!sortDevice.QueryFinish)
                {
                    Thread.Sleep(queryInterval);
                }

                // The old list is emptied and dropped before the XML reload replaces it.
                if (sortDevice.AllDevices != null && sortDevice.AllDevices.Count > 0)
                {
                    sortDevice.AllDevices.Clear();
                    sortDevice.AllDevices = null;
                }
                var path = "xml/deviceconfig/DeviceConfigBus.xml";
                sortDevice.AllDevices = XmlHelper.GetXmlBusInfos<BaseDevice>(path);

                // The last RFID value read before the reload is cleared.
                sortDevice.InOrOut.LastReadRfid = string.Empty;
                sortDevice.QueryInterval = queryInterval;
                // Polling is re-enabled only after the new list and interval are in place, and
                // then started.
                sortDevice.IsCanQuery = true;

                sortDevice.StartDeviceQuery();

                LogHelper.Info("初始化收购设备成功");
            }
            catch (Exception ex)
            {
                LogHelper.Error($"初始化收购设备异常，{ex.Message}");
            }
        }
    }
}
