/*
 * Keeps process-wide state: the run mode, the current batch whose Id D_YkjlDao.Add stamps on new
 * rows, and the channel and grade settings read from App.config.
 */
using Com.Common;

namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 运行环境、当前批次和App.config中的烟道设置
    /// </summary>
    public static class IdHelper
    {
        public static EmSysRunModel SysRunModel { get; set; }

        /// <summary>
        /// 当前批次，没有批次时为null
        /// </summary>
        public static Batch Batch { get; set; }

        /// <summary>
        /// 0 stands for no current batch.
        /// </summary>
        public static long BatchId => Batch == null ? 0 : Batch.Id;

        /// <summary>
        /// 退框（排出）烟道号
        /// </summary>
        public static int BackChannelNo => int.Parse(AppConfigHelper.GetValueByKey("backchannelno"));

        /// <summary>
        /// 补烟（插入）烟道号
        /// </summary>
        public static int InsertChannelNo => int.Parse(AppConfigHelper.GetValueByKey("insertchannelno"));

        /// <summary>
        /// 未知等级代码
        /// </summary>
        public static string UnKnowDjCode => AppConfigHelper.GetValueByKey("unknowdjcode");
    }
}
