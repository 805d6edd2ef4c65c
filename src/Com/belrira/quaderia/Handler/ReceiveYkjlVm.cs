namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 接口数据封装对象
    /// </summary>
    public class ReceiveYkjlVm
    {
        /// <summary>
        /// 客商代码
        /// </summary>
        public string farmercd { get; set; }
        /// <summary>
        /// 客商名称
        /// </summary>
        public string farmername { get; set; }
        /// <summary>
        /// 等级编码
        /// </summary>
        public string enlevel { get; set; }
        /// <summary>
        /// 等级名称
        /// </summary>
        public string cnlevel { get; set; }
        /// <summary>
        /// rfid
        /// </summary>
        public string rfid { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        public string weight { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 出口
        /// </summary>
        public string export { get; set; }
    }
}
