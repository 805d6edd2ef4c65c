using Com.Common;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// Number comes from configuration and YkNumber from the PLC.
    /// </summary>
    public class ConveyorDevice : PlcDevice
    {
        /// <summary>
        /// 1：来料1
        /// 2：来料2
        /// 3：来料3
        /// 4：来料4
        /// 5：来料5
        /// 6：烟仓换烟机入口
        /// 7：烟仓换烟机出料
        /// 8：异常1烟道入口
        /// 9：异常烟1道顶升处出口
        /// 10：异常烟2道入口
        /// 11：异常2烟道顶升处出口
        /// 12:烟仓入口
        /// 13:烟仓顶升处出口
        /// </summary>
        [XmlFiled]
        public int Number { get; set; }
        [PlcFiled]
        public int YkNumber { get; set; }
    }
}
