namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 记录入库烟道信息
    /// </summary>
    public class InChannelVm
    {
        /// <summary>
        /// 烟道号
        /// </summary>
        public int ChannelNo { get; set; }

        /// <summary>
        /// 最大烟道内烟框数量
        /// </summary>
        public int MaxCacheCount { get; set; }

        /// <summary>
        /// 烟框等级
        /// </summary>
        public string DjCode { get; set; }

        /// <summary>
        /// 烟道内烟框数量
        /// </summary>
        public int YkCount { get; set; }

        /// <summary>
        /// 剩余保存数量
        /// </summary>
        public int FreeCount
        {
            get
            {
                // Goes negative when the count exceeds the limit, for example 8 and 9 give -1.
                // Callers test > 0, so such a channel counts as full.
                return MaxCacheCount - YkCount;
            }
        }

        /// <summary>
        /// 是否为空
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A negative count also counts as empty.
                return YkCount <= 0;
            }
        }

    }
}
