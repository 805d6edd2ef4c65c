/*
 * Gives one static entry point per table's data access class. Each property calls
 * CommonHelper.CreateSingleInstance for its type on every read, so callers write
 * DbManager.Ykjl.GetMaxNumber() instead of constructing a DAO.
 */
using Com.Common;

namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 每张表一个数据访问实例
    /// </summary>
    public static class DbManager
    {
        public static ConnectDao Connect => CommonHelper.CreateSingleInstance<ConnectDao>();
        public static BatchDao Batch => CommonHelper.CreateSingleInstance<BatchDao>();
        public static D_YkjlDao D_Ykjl => CommonHelper.CreateSingleInstance<D_YkjlDao>();
        public static YkjlDao Ykjl => CommonHelper.CreateSingleInstance<YkjlDao>();
        public static PackageMasDao PackageMas => CommonHelper.CreateSingleInstance<PackageMasDao>();
        public static PackageDetDao PackageDet => CommonHelper.CreateSingleInstance<PackageDetDao>();
        public static YyDjDao YyDj => CommonHelper.CreateSingleInstance<YyDjDao>();
        public static YyRemainDao YyRemain => CommonHelper.CreateSingleInstance<YyRemainDao>();
        public static YyRemainRecordDao YyRemainRecord => CommonHelper.CreateSingleInstance<YyRemainRecordDao>();
        public static ChannelDao Channel => CommonHelper.CreateSingleInstance<ChannelDao>();
        /// <summary>
        /// ParamDao caches the parameter row inside its instance, so that cache is shared only as
        /// far as this returns the same ParamDao object.
        /// </summary>
        public static ParamDao Param => CommonHelper.CreateSingleInstance<ParamDao>();
    }
}
