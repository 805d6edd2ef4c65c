/*
 * Exposes the init, device and weight services as static properties; each read returns
 * CommonHelper.CreateSingleInstance for that type.
 */
using Com.Common;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// 服务管理类
    /// </summary>
    public static class ServiceManager
    {
        public static InitService Init => CommonHelper.CreateSingleInstance<InitService>();
        public static DeviceService Device => CommonHelper.CreateSingleInstance<DeviceService>();
        public static WeightReceiveService WeightReceive => CommonHelper.CreateSingleInstance<WeightReceiveService>();
    }
}
