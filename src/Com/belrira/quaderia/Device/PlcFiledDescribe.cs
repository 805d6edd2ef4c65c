using Com.Common;
using System;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// Plc字段描述
    /// </summary>
    public class PlcFiledDescribe
    {
        #region 配置列
        /// <summary>
        /// 字段编码
        /// </summary>
        [XmlFiledAttribute]
        public string Code { get; set; }

        /// <summary>
        /// 字段名称
        /// </summary>
        [XmlFiledAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Plc数据项名称
        /// </summary>
        [XmlFiledAttribute]
        public string PlcItemName { get; set; }

        /// <summary>
        /// 当前字段所在Plc数据块的位置索引
        /// </summary>
        [XmlFiledAttribute]
        public int Index { get; set; }
        #endregion

        /// <summary>
        /// 字段参数值
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// 当前字段的状态
        /// </summary>
        public bool Status
        {
            get
            {
                // Any positive Value counts as set, so 1 and 7 are both true while 0 and negative
                // values are false.
                return this.Value > 0;
            }
        }
    }
}
