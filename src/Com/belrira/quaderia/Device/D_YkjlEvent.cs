/*
 * Device event carrying a single string payload, YkjlJsonStr, alongside DeviceCode.
 */
using Com.Common;

namespace Com.belrira.quaderia.Device
{
    public class D_YkjlEvent : DeviceEvent
    {
        public string YkjlJsonStr { set; get; }
    }
}
