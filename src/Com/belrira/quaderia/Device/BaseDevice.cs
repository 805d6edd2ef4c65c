/*
 * Base description of a device: scalar settings and four configuration lists marked with the Xml
 * attributes, plus a DoDeviceQuery hook that does nothing here and that subclasses override.
 * SetDbFiledData fills the database field list from the object's own properties. It matches each
 * DbFiledInfos entry's Name against a public property of the runtime type, so properties declared
 * in subclasses, such as PLC-mapped fields, can feed database fields.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Com.belrira.quaderia.Device
{
    public class BaseDevice
    {
        /// <summary>
        /// 设备编码
        /// </summary>
        [XmlFiledAttribute]
        public string Code { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [XmlFiledAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        [XmlFiledAttribute]
        public string Type { get; set; }

        /// <summary>
        /// PLC索引
        /// </summary>
        [XmlFiledAttribute]
        public int PlcIndex { get; set; }

        /// <summary>
        /// 设备状态
        /// </summary>
        [XmlListFiledAttribute]
        public List<StatusDescribe> StatusInfos { get; set; }

        /// <summary>
        /// 字段信息
        /// </summary>
        [XmlListFiledAttribute]
        public List<PlcFiledDescribe> FiledInfos { get; set; }

        /// <summary>
        /// opc数据
        /// </summary>
        [XmlListFiledAttribute]
        public List<PlcDataDescribe> PlcDatas { get; set; }

        /// <summary>
        /// 数据库字段信息
        /// </summary>
        [XmlListFiledAttribute]
        public List<DbFiledDescribe> DbFiledInfos { get; set; }

        /// <summary>
        /// 执行设备查询
        /// </summary>
        public virtual void DoDeviceQuery() { }

        /// <summary>
        /// For each entry whose Name matches a property with a non-null value, Value becomes that
        /// value's ToString(). For example, an entry named PlcIndex with PlcIndex 2 gets "2".
        /// Entries with no matching property or a null value keep their previous Value, so their
        /// Status reflects whatever was stored before.
        /// </summary>
        public void SetDbFiledData()
        {
            if (DbFiledInfos!=null &&DbFiledInfos.Count > 0)
            {
                foreach (var t in DbFiledInfos)
                {
                    // GetType() gives the runtime type, which is how subclass properties are
                    // found.
                    var pro = GetType().GetProperty(t.Name);
                    if (pro!=null && pro.GetValue(this)!=null)
                    {
                        try
                        {
                            t.Value = pro.GetValue(this).ToString();
                        }
                        catch (Exception ex)
                        {
                            // Only a failure inside the try is logged, under the "error" category,
                            // and the loop continues with the next entry; an exception from the
                            // property lookup above leaves the method.
                            Trace.Write(string.Format("执行{0}方法，设置数据库字段值，{1}字段‘{2}’赋值异常，原因：{3}",MethodBase.GetCurrentMethod().DeclaringType.ToString(), Name, t.Name, ex.Message), "error");
                        }
                    }
                }
            }
        }
    }
}
