using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 设备状态事件
    /// </summary>
    public class DeviceStatusEvent:DeviceEvent
    {
        /// <summary>
        /// 事件类型
        /// </summary>
        public EmStatusEvent EventType { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { set; get; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 状态编码
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        ///状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 状态类型（10000：系统，10001：平台，10002：通道，10003：仓位，10004：读写器，10005：WMS，10006：TCP，10007：读取，10008：写入，10009：自定义行为）
        /// </summary>
        public int StatusTypeInt { set; get; }
        /// <summary>
        /// 状态是否影响设备正常运行
        /// </summary>
        public int IsAffectInt { set; get; }

        /// <summary>
        /// 状态
        /// </summary>
        public bool Status { get; set; }
    }


}
