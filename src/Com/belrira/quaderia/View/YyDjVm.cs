namespace Com.belrira.quaderia.View
{
    public class YyDjVm
    {
        public long Id { get; set; }
        /// <summary>
        /// 等级类型编号
        /// </summary>
        public string DjCode { get; set; }
        /// <summary>
        /// 等级类型名称
        /// </summary>
        public string DjName { get; set; }
        /// <summary>
        /// 等级标识位
        /// 如果是0，代表带骨烟
        /// 如果是1，代表非带骨烟
        /// </summary>
        public int DjFlag { get; set; }
        /// <summary>
        /// 每筒烟叶重量
        /// </summary>
        public float PerWeight { get; set; }

        /// <summary>
        /// Held as text here, unlike the integer State of a crate record.
        /// </summary>
        public string State { get; set; }
    }
}
