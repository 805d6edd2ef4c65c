namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// One frame leaving in a package, built by GetNeedOutPackageYk. TwFlag comes from the frame's
    /// position in the package, and YkFinallyWeight is already cut to two decimals.
    /// </summary>
    public class OutPackageYkVm
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 烟包数据Id
        /// </summary>
        public long MasId { get; set; }
        /// <summary>
        /// 烟框Id
        /// </summary>
        public long YkId { get; set; }
        /// <summary>
        /// 烟框序列值
        /// </summary>
        public int YkIndex { get; set; }
        /// <summary>
        /// 烟框号
        /// </summary>
        public int YkNumber { get; set; }
        /// <summary>
        /// 烟道号
        /// </summary>
        public int ChannelNo { get; set; }
        /// <summary>
        /// 投味标识：1=首箱，2=尾箱，3=中间
        /// </summary>
        public int TwFlag { get; set; }
        /// <summary>
        /// 成品标识：1=半成品，2=成品
        /// </summary>
        public int PkFlag { get; set; }
        /// <summary>
        /// 烟叶等级标识
        /// </summary>
        public int DjFlag { get; set; }
        /// <summary>
        /// 烟框配重后实际重量：原烟叶重量+配重重量(正向时)，原烟叶重量-配重重量(反向时)
        /// </summary>
        public float YkFinallyWeight { get; set; }
        /// <summary>
        /// 插入标识：2=插入烟道，1=其他烟道
        /// </summary>
        public int InsertFlag { get; set; }
    }
}
