namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// UpdateNoEndFault takes the value 2, following DeviceFault = 1.
    /// </summary>
    public enum EmStatusEvent
    {
        /// <summary>
        /// 设备故障事件
        /// </summary>
        DeviceFault = 1,
        /// <summary>
        /// 未处理故障数量更新事件
        /// </summary>
        UpdateNoEndFault
    }
}
