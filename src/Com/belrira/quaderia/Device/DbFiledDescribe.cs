using Com.Common;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 数据库字段信息
    /// </summary>
    public class DbFiledDescribe
    {
        /// <summary>
        /// 数据库字段编码
        /// </summary>
        [XmlFiledAttribute]
        public string Code { get; set; }

        /// <summary>
        /// 数据库字段名称
        /// </summary>
        [XmlFiledAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 字段值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 字段状态
        /// </summary>
        public bool Status
        {
            // True once Value holds a non-empty string; null and empty both count as no data.
            get {
                return !string.IsNullOrEmpty(Value);
            }
        }
    }
}
