/*
 * PLC device for inbound and outbound handling, configured with PLC node names and mapped to int
 * flags and numbers read each cycle. DoDeviceSpecialQuery runs after the generic PLC mapping. It
 * publishes an InOrOutEvent that snapshots those values and node names, throttled by QueryInterval
 * and gated by IsCanDoProcess, which it clears. The flag must be set back to true before another
 * periodic event is published. DoUpdateYk publishes the same snapshot plus a Ykjl record on
 * demand, without the throttle or the gate.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using System;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 入库/出库设备
    /// </summary>
    public class InOrOutDevice : PlcDevice
    {
        public int LastWriteInYkNumber;

        #region  可配置参数

        /// <summary>
        /// 查询间隔
        /// </summary>
        [XmlFiledAttribute]
        public int QueryInterval { get; set; }

        /// <summary>
        /// 读取入库余流号节点信息
        /// </summary>
        [XmlFiledAttribute]
        public string WriteInYkItemName { get; set; }

        /// <summary>
        /// 读取入库通道余流号节点信息
        /// </summary>
        [XmlFiledAttribute]
        public string WriteInChannelYkItemName { get; set; }

        /// <summary>
        /// 入库余流号写入确认
        /// </summary>
        [XmlFiledAttribute]
        public string WriteInYkConfirmItemName { get; set; }

        /// <summary>
        /// 写出库下发的数据节点信息
        /// </summary>
        [XmlFiledAttribute]
        public string WriteOutYkDataItemName { get; set; }

        /// <summary>
        /// 写出库下发计量数据
        /// </summary>
        [XmlFiledAttribute]
        public string WriteOutYkWeightItemName { get; set; }

        /// <summary>
        /// 写出库下发计量数据完成标志
        /// </summary>
        [XmlFiledAttribute]
        public string WriteOutYkFinishFlagItemName { get; set; }
        #endregion

        #region PLC节点属性
        /// <summary>
        /// 可入库标志
        /// </summary>
        [PlcFiledAttribute]
        public int InCanWriteFlag { get; set; }
        /// <summary>
        /// Rfid请求入库余流号
        /// </summary>
        [PlcFiledAttribute]
        public int RfidRequestYkNumber { get; set; }
        /// <summary>
        /// Rfid写入余流号并确认
        /// </summary>
        [PlcFiledAttribute]
        public int InYkConfirmRequest { get; set; }
        
        /// <summary>
        /// 写出库标志
        /// </summary>
        [PlcFiledAttribute]
        public int OutCanWriteFlag { get; set; }

        /// <summary>
        /// 收到出库余流号
        /// </summary>
        [PlcFiledAttribute]
        public int ReceiveOutYkNumber { get; set; }
        #endregion

        #region 属性
        /// <summary>
        /// 是否可以入库
        /// </summary>
        public bool IsCanWriteIn { get { return InCanWriteFlag==1; } }

        /// <summary>
        /// 是否可以出库
        /// </summary>
        public bool IsCanWriteOut { get { return OutCanWriteFlag == 1; } }

        /// <summary>
        /// 上次读取的Rfid
        /// </summary>
        public string LastReadRfid { get; set; }
        #endregion

        #region 字段
        /// <summary>
        /// 是否能够进行业务处理
        /// </summary>
        public bool IsCanDoProcess = true;

        //余流号确认
        #region 入库
        /// <summary>
        /// 下发入库余流号时间
        /// </summary>
        public DateTime LastWriteInYkTime = DateTime.Now;
        #endregion
        /// <summary>
        /// Starts at construction time, so the first periodic event cannot fire until QueryInterval
        /// milliseconds after the device is created.
        /// </summary>
        private DateTime lastQueryTime = DateTime.Now;
        #endregion
        protected override void DoDeviceSpecialQuery()
        {
            // QueryInterval is in milliseconds, and zero or negative disables throttling. For
            // example, with 500 and the last query 300 ms ago, the call returns at once.
            if (DateTime.Now.Subtract(lastQueryTime).TotalMilliseconds < this.QueryInterval)
            {
                return;
            }
            // The timestamp is taken before the IsCanDoProcess check, so a cycle skipped because
            // processing is busy still starts a new interval.
            lastQueryTime = DateTime.Now;
            if (!IsCanDoProcess)
            {
                return;
            }
            // Cleared before publishing, so later cycles publish nothing until IsCanDoProcess is
            // set true again.
            IsCanDoProcess = false;
            // IsCanWriteIn and IsCanWriteOut are true only when their flags equal exactly 1. The
            // int values come from this cycle's CommonDeviceQuery, because PlcDevice.DoDeviceQuery
            // runs it first.
            EventBus.Instance.Publish(new InOrOutEvent()
            {
                DeviceCode = Code,IsCanWriteIn=IsCanWriteIn,
                WriteInYkItemName=WriteInYkItemName,
                RfidRequestYkNumber=RfidRequestYkNumber,
                WriteInChannelYkItemName=WriteInChannelYkItemName,
                InYkConfirmRequest=InYkConfirmRequest,
                WriteInYkConfirmItemName=WriteInYkConfirmItemName,
                IsCanWriteOut=IsCanWriteOut,
                ReceiveOutYkNumber=ReceiveOutYkNumber,
                WriteOutYkDataItemName=WriteOutYkDataItemName,
                WriteOutYkWeightItemName=WriteOutYkWeightItemName,
                WriteOutYkFinishFlagItemName=WriteOutYkFinishFlagItemName
            });
        }

        /// <summary>
        /// Publishes immediately, neither checking nor clearing IsCanDoProcess. The PLC values are
        /// those left by the last query cycle, and yk is passed through as is, including null.
        /// </summary>
        public void DoUpdateYk(Ykjl yk)
        {
            EventBus.Instance.Publish(new InOrOutEvent() {
                DeviceCode = Code,
                IsCanWriteIn = IsCanWriteIn,
                WriteInYkItemName = WriteInYkItemName,
                RfidRequestYkNumber = RfidRequestYkNumber,
                WriteInChannelYkItemName = WriteInChannelYkItemName,
                InYkConfirmRequest = InYkConfirmRequest,
                WriteInYkConfirmItemName = WriteInYkConfirmItemName,
                IsCanWriteOut = IsCanWriteOut,
                ReceiveOutYkNumber = ReceiveOutYkNumber,
                WriteOutYkDataItemName = WriteOutYkDataItemName,
                WriteOutYkWeightItemName = WriteOutYkWeightItemName,
                WriteOutYkFinishFlagItemName = WriteOutYkFinishFlagItemName,             
                WaitUpdateYk = yk
            });
        }

    }
}
