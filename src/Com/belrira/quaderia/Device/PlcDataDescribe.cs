using Com.Common;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// One controller data item. While Data is null, PlcDevice skips every field and status mapped
    /// to this item.
    /// </summary>
    public class PlcDataDescribe
    {
        /// <summary>
        /// 数据项名称
        /// </summary>
        [XmlFiledAttribute]
        public string ItemName { get; set; }

        /// <summary>
        /// 开始索引
        /// </summary>
        [XmlFiledAttribute]
        public int BeginIndex { get; set; }

        /// <summary>
        /// 读取数据长度
        /// </summary>
        [XmlFiledAttribute]
        public int DataLength { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public int[] Data { get; set; }
    }
}
