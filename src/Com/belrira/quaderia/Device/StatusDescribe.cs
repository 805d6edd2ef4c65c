using Com.Common;
using Com.belrira.quaderia.Db;
using System;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 状态描述
    /// </summary>
    public class StatusDescribe
    {
        #region 配置列

        /// <summary>
        /// 状态编码
        /// </summary>
        [XmlFiledAttribute]
        public string Code { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        [XmlFiledAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Plc数据项名称
        /// </summary>
        [XmlFiledAttribute]
        public string PlcItemName { get; set; }

        /// <summary>
        /// 状态优先级，列表中最先查询到的最高状态为设备状态
        /// </summary>
        [XmlFiledAttribute]
        public int Priority { get; set; }

        /// <summary>
        /// 所在Plc数据块的位置索引
        /// </summary>
        [XmlFiledAttribute]
        public int Index { get; set; }

        /// <summary>
        /// 字段是值类型还是字节类型（0数值，1：字节）
        /// </summary>
        [XmlFiledAttribute]
        public int IsByteInt { get; set; }
        /// <summary>
        /// 字节位置索引
        /// </summary>
        [XmlFiledAttribute]
        public int ByteIndex { get; set; }

        /// <summary>
        /// 状态类型（10000：系统，10001：平台，10002：通道，10003：仓位，10004：读写器，10005：WMS，10006：TCP，10007：读取，10008：写入，10009：自定义行为）
        /// </summary>
        [XmlFiledAttribute]
        public int StatusTypeInt { get; set; }

        [XmlFiledAttribute]
        public int IsNeedRecordInt { get; set; }

        public bool IsNeedRecord {
            get {
                // Any positive IsNeedRecordInt enables change events for this status.
                return this.IsNeedRecordInt > 0;
            }
        }

        [XmlFiledAttribute]
        public int IsAffectInt { get; set; }
        #endregion

        public bool IsByte {
            get {
                // Only the value 1 selects bit mode; every other IsByteInt compares the whole
                // value.
                return this.IsByteInt == 1;
            }
        }

        /// <summary>
        /// 当前字段的状态
        /// </summary>
        public bool Status
        {
            get
            {
                if (this.IsByte)
                {
                    // ByteIndex is 1-based, so ByteIndex 3 tests bit 2: Value 4 (binary 100) is
                    // true and Value 3 is false. ByteIndex 0 gives a shift of -1, which C# masks
                    // to 31.
                    return (this.Value >> (this.ByteIndex - 1) & 1) == 1;
                }
                else
                {
                    return this.Value > 0;
                }
            }
        }

        public StatusType StatusType {
            get {
                return (StatusType)this.StatusTypeInt;
            }
        }

        /// <summary>
        /// 字段参数值
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Holds the last published Status and is compared with Status to detect changes; it starts
        /// false.
        /// </summary>
        public bool LastStatus{ get; set; }
    }
}
