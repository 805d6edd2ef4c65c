namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// Values are set explicitly, so reordering members changes no integer, but renumbering does.
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// 正常状态
        /// </summary>
        Nomal = 0,

        /// <summary>
        /// 故障
        /// </summary>
        DeviceFault = 1,

        /// <summary>
        /// 未启动
        /// </summary>
        StartSort = 2,

        /// <summary>
        /// 暂停
        /// </summary>
        PasueSort = 3
    }

}
