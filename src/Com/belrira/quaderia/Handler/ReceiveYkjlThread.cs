/*
 * Turns a JSON box record from the upstream interface into a stored D_Ykjl row. It deserializes
 * the record and lowercases the RFID. The record is skipped when the same customer already has a
 * row with that RFID and the same weight text. Otherwise it is inserted with a new id and State
 * No.
 */
using Com.Common;
using Com.Toolkit.ThreadEx;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.belrira.quaderia.Handler
{
    public class ReceiveYkjlThread : SyncSimpleProcess<D_YkjlEvent>
    {
        protected override void OnStateChanged(TransferValueEvent<D_YkjlEvent> eventArgs)
        {
            D_YkjlEvent evt = eventArgs.Obj;
            try
            {
                //格式化字段：rfid
                ReceiveYkjlVm vm = JsonConvert.DeserializeObject<ReceiveYkjlVm>(evt.YkjlJsonStr);
                // Lowercasing makes the case-sensitive Equals in RfidIsRepeat match stored tags. A
                // missing rfid throws here, and the error is logged below.
                vm.rfid = vm.rfid.ToLower();

                //判断相同客商和相同RFID判断是否已经存在相同的入库信息
                D_YkjlDao dao = DbManager.D_Ykjl;
                List<D_Ykjl> existList = RfidIsRepeat(vm.farmercd, vm.rfid);
                // Weights are compared as strings, so "20" and "20.0" count as different records.
                if (existList != null && existList.Any(x => x.Weight.Equals(vm.weight)))
                {
                    //重复数据不处理，存在相同的烟农、重量以及rfid信息即不保存
                    LogHelper.Error("接收等级出口信息错误，烟农代码：" + vm.farmercd + "存在rfid:" + vm.rfid + " 烟叶等级：" + vm.enlevel + " 重量：" + vm.weight + "的烟框数据");
                    return;
                }

                D_Ykjl d_Ykjl = new D_Ykjl
                {
                    Id = YitIdHelper.NextId(),
                    Rfid = vm.rfid,
                    CustCode = vm.farmercd,
                    CustName = vm.farmername,
                    DjCode = vm.enlevel,
                    DjName = vm.cnlevel,
                    Weight = vm.weight,
                    Price = vm.price,
                    Amount = vm.amount,
                    Export = vm.export == null ? "" : vm.export,
                    CreateTime = DateTime.Now.ToString(),
                    State = (int)YesNo.No
                };
                dao.Add(d_Ykjl);
            }
            catch (Exception ex)
            {
                LogHelper.Error(string.Format("{0}，方法处理异常，{1}", base.Name, ex.Message));
            }
            finally
            {
                // Completion is set on every path, including duplicates and failures.
                eventArgs.IsComplete = true;
            }
        }

        private List<D_Ykjl> RfidIsRepeat(string custCode, string rfid)
        {

            // Returns null when the customer query finds nothing, and otherwise only the rows
            // whose RFID matches exactly.
            List<D_Ykjl> ykjlList = DbManager.D_Ykjl.GetByCustRfid(custCode, DbManager.Param.Param.PerKuanMaxWeight);
            if (ykjlList == null || ykjlList.Count == 0)
            {
                return null;
            }

            return ykjlList.Where(x => x.Rfid.Equals(rfid)).ToList();
        }
    }
}
