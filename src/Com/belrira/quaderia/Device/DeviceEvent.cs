/*
 * Base type for device events, carrying the device code and an IsComplete flag.
 */
using Com.Common;

namespace Com.belrira.quaderia.Device
{
    public class DeviceEvent : IEvent
    {
        /// <summary>
        /// 设备编码
        /// </summary>
        public string DeviceCode { get; set; }

        public bool IsComplete { get; set; }
    }
}
