namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 记录烟梗残余重量
    /// </summary>
    public class OutYyRemainVm
    {
        /// <summary>
        /// 损耗记录Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 去除托盘、首箱和尾箱后的总重量
        /// </summary>
        public float Weight { get; set; }

        /// <summary>
        /// 上一次去除托盘、首箱和尾箱后的总重量
        /// </summary>
        public float LastWeight { get; set; }

        /// <summary>
        /// 是否发生变化
        /// </summary>
        public bool IsHappenChange
        {
            get
            {
                // Exact float comparison, so any tiny difference, such as 10.0 against 10.0000001,
                // counts as a change.
                return Weight != LastWeight;
            }
        }

    }
}
