/*
 * Device whose fields and statuses are read from the PLC blocks in PlcDatas, each entry naming a
 * block by PlcItemName and a position by Index. Each cycle first updates statuses and publishes
 * changes of recorded ones as DeviceStatusEvent on the EventBus. It then copies field values into
 * same-named int properties by reflection and refreshes the database field values from those
 * properties. A block whose Data is still null is skipped, so PlcDatas must be filled before
 * DoDeviceQuery yields values.
 */
using Com.Common;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Com.belrira.quaderia.Device
{
    public class PlcDevice : BaseDevice
    {
        /// <summary>
        /// The generic mapping runs first so that DoDeviceSpecialQuery overrides see this cycle's
        /// values.
        /// </summary>
        public override void DoDeviceQuery()
        {
            CommonDeviceQuery();
            DoDeviceSpecialQuery();
        }

        /// <summary>
        /// 执行设备特殊查询方法，（规定基本类型字段不会走到这里）
        /// </summary>
        protected virtual void DoDeviceSpecialQuery() { }

        /// <summary>
        /// 执行状态特殊方法
        /// </summary>
        /// <param name="s"></param>
        protected virtual void DoStatusSpecial(StatusDescribe s) { }

        /// <summary>
        /// Fields are set before SetDbFiledData so database values reflect this cycle's properties.
        /// If FiledInfos is null, the field loop throws before any field is read; the error is
        /// logged here, and SetDbFiledData is skipped for that cycle.
        /// </summary>
        protected void CommonDeviceQuery()
        {
            try
            {
                DeviceStatusQuery();
                PlcFiledDataQuery();
                SetDbFiledData();
            }
            catch (Exception ex)
            {
                Trace.Write(string.Format("{0}，{1}PlcDatas查询异常,原因：{2}",MethodBase.GetCurrentMethod().DeclaringType.ToString(), Name, ex.Message), "error");
            }
        }

        private void PlcFiledDataQuery()
        {
            // The try is per field, so one bad field, such as an Index past the block or a non-int
            // property, is logged and the rest are still read.
            foreach (var filed in FiledInfos)
            {
                try
                {
                    if (PlcDatas.Where(x => x.ItemName == filed.PlcItemName).Any())
                    {
                        // With duplicate item names, the first block in PlcDatas wins.
                        var plcdata = PlcDatas.Where(x => x.ItemName.Equals(filed.PlcItemName)).First();
                        if (plcdata.Data == null)
                        {
                            continue;
                        }
                        // Value is stored before the property is set, so a failing SetValue still
                        // leaves Value updated.
                        filed.Value = plcdata.Data[filed.Index];
                        PropertyInfo pro = this.GetType().GetProperty(filed.Name);
                        if (pro != null)
                        {
                            // The property must accept an int; otherwise SetValue throws and the
                            // field is logged. Fields with no same-named property only update
                            // Value.
                            pro.SetValue(this, plcdata.Data[filed.Index],null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(string.Format("{0}，{1}字段'{2}'赋值错误,原因：{3}", MethodBase.GetCurrentMethod().DeclaringType.ToString(), Name,filed.Name, ex.Message), "error");
                }
            }
        }

        private void DeviceStatusQuery()
        {
            // A null StatusInfos skips status handling, while a null PlcDatas throws inside the
            // try and is logged.
            if (StatusInfos != null)
            {
                try
                {
                    // One try covers the whole loop, so a single failing status, such as an Index
                    // past its block, stops the remaining statuses for this cycle.
                    foreach (var s in StatusInfos)
                    {
                        if (PlcDatas.Select(x => x.ItemName).Contains(s.PlcItemName))
                        {
                            var plcdata = PlcDatas.Where(x => x.ItemName.Equals(s.PlcItemName)).First();
                            if (plcdata.Data == null)
                            {
                                continue;
                            }
                            // Value is refreshed every cycle, but an event is raised only when
                            // Status changes on a status with IsNeedRecord set.
                            s.Value = plcdata.Data[s.Index];
                            if (s.IsNeedRecord && s.Status != s.LastStatus)
                            {
                                // LastStatus starts false, so a recorded status already active on
                                // the first cycle publishes an event, while one reading false
                                // publishes nothing.
                                s.LastStatus = s.Status;
                                // EventType is DeviceFault for every change; Status tells whether
                                // the status became set or cleared.
                                EventBus.Instance.Publish(new DeviceStatusEvent()
                                {
                                    EventType = EmStatusEvent.DeviceFault,
                                    DeviceCode = Code,
                                    DeviceName = Name,
                                    StatusCode = s.Code,
                                    StatusName = s.Name,
                                    Status = s.Status,
                                    DeviceType=Type,
                                    StatusTypeInt=s.StatusTypeInt,
                                    IsAffectInt=s.IsAffectInt
                                });

                                // Runs only on a change of a recorded status, after the event is
                                // published.
                                DoStatusSpecial(s);

                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    Trace.Write(string.Format("{0}，{1}状态查询错误,原因：{2}", MethodBase.GetCurrentMethod().DeclaringType.ToString(), Name, ex.Message), "error");
                }
            }
        }
    }
}
