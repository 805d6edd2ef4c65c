using Com.Common;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// PLC数据项
    /// </summary>
    public class PlcItemParam
    {
        /// <summary>
        /// 数据项索引
        /// </summary>
        [XmlFiledAttribute]
        public int PlcIndex { get; set; }
        /// <summary>
        /// 数据项名称
        /// </summary>
        [XmlFiledAttribute]
        public string ItemName { get; set; }
        /// <summary>
        /// 数据项长度
        /// </summary>
        [XmlFiledAttribute]
        public int Length { get; set; }

        /// <summary>
        /// 节点代码
        /// </summary>
        [XmlFiledAttribute]
        public string OpcKey { get; set; }

        /// <summary>
        ///操作类型（Read/Write）
        /// </summary>
        [XmlFiledAttribute]
        public string OperateType { get; set; }
        /// <summary>
        /// 数据内容
        /// </summary>
        public int[] Data { get; set; }
    }
}
