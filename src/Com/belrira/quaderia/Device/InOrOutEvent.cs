using Com.Common;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 出入库事件
    /// </summary>
    public class InOrOutEvent : DeviceEvent
    {
        /// <summary>
        /// 是否可以入库
        /// </summary>
        public bool IsCanWriteIn { get; set; }

        /// <summary>
        /// Rfid请求入库余流号
        /// </summary>
        public int RfidRequestYkNumber { get; set; }

        /// <summary>
        /// Rfid写入余流号并确认
        /// </summary>
        public int InYkConfirmRequest { get; set; }

        /// <summary>
        /// 余流号确认节点编码
        /// </summary>
        public string WriteInYkConfirmItemName { get; set; }

        /// <summary>
        /// 入库余流号写入plc节点编码
        /// </summary>
        public string WriteInYkItemName { get; set; }

        /// <summary>
        /// 入库通道余流号写入plc节点编码
        /// </summary>
        public string WriteInChannelYkItemName { get; set; }

        /// <summary>
        /// 出库下发余流号
        /// </summary>
        public int ReceiveOutYkNumber { get; set; }

        /// <summary>
        /// 余流数据写入plc节点
        /// </summary>
        public string WriteOutYkDataItemName { get; set; }     

       /// <summary>
       /// 秤量值写入plc节点
       /// </summary>
        public string WriteOutYkWeightItemName { get; set; }

        /// <summary>
        /// 秤量完成标志plc节点
        /// </summary>
        public string WriteOutYkFinishFlagItemName { get; set; }

        /// <summary>
        /// 是否可以出库
        /// </summary>
        public bool IsCanWriteOut { get; set; }

        /// <summary>
        /// 已查询到，待更新的余流
        /// </summary>
        public Ykjl WaitUpdateYk { get; set; }
    }
}
