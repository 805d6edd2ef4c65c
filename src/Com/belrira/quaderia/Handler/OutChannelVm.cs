/*
 * Holds an outgoing channel's box queue and derives count, total weight, emptiness and free space
 * from it, treating a null queue as empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 出烟道信息
    /// </summary>
    public class OutChannelVm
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
        /// 烟框号集合
        /// </summary>
        public Queue<OutYkVm> YkQueue { get; set; }
        /// <summary>
        /// 烟道内烟框数量
        /// </summary>
        public int YkCount
        {
            get
            {
                if (YkQueue == null || YkQueue.Count == 0)
                {
                    return 0;
                }
                return YkQueue.Count;
            }
        }
        /// <summary>
        /// 烟道内烟框总重量
        /// </summary>
        public float TotalWeight
        {
            get
            {
                if (YkCount == 0)
                {
                    return 0f;
                }
                // Sums each box's Weight, so 20.5 and 19.5 give 40.
                return YkQueue.Sum(x => x.Weight);
            }
        }

        /// <summary>
        /// 是否为空
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return YkCount == 0;
            }
        }
        /// <summary>
        /// 剩余保存数量
        /// </summary>
        public int FreeCount
        {
            get
            {
                // With MaxCacheCount 8 and 3 queued boxes this is 5, and it goes negative if the
                // queue exceeds the maximum.
                return MaxCacheCount - YkCount;
            }
        }
    }
}
