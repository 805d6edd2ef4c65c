/*
 * Handles a weight request on a worker. It looks up the package detail by box number and copies
 * its weight fields into the shared YkOpWeight object on SortDevice. When the weight model is Yes
 * and the detail's OpWeightType is None, it writes the box number to the PLC item named by the
 * event.
 */
using Com.Common;
using Com.Toolkit.ThreadEx;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Db;
using System;

namespace Com.belrira.quaderia.Handler
{
    public class OpWeightThread : SyncSimpleProcess<OpWeightRequestEvent>
    {
        protected override void OnStateChanged(TransferValueEvent<OpWeightRequestEvent> eventArgs)
        {
            OpWeightRequestEvent evt = eventArgs.Obj;
            try
            {
                DoWritePlc(evt);
            }
            catch (Exception ex)
            {
                LogHelper.Error("烟框配重线程处理异常，" + ex.Message);
            }
            finally
            {
                // The event is marked complete on every path, including logged exceptions and
                // early returns.
                eventArgs.IsComplete = true;
            }
        }

        private void DoWritePlc(OpWeightRequestEvent evt)
        {
            PackageDet packageDet = DbManager.PackageDet.GetByYkNumber(evt.WeightYkNumber);
            if (packageDet == null)
            {
                LogHelper.Error(string.Format("未找到烟框号：{0}的配重烟框数据", evt.WeightYkNumber));
                return;
            }

            //用于生成烟包历史数据使用
            YkOpWeightVm opWeightVm = SortDevice.Instance.OpWeight.YkOpWeight;
            opWeightVm.YkNumber = packageDet.YkNumber;
            opWeightVm.ChannelNo = packageDet.ChannelNo;
            opWeightVm.DjCode = packageDet.DjCode;
            opWeightVm.YkWeight = packageDet.YkWeight;
            opWeightVm.OpWeight = packageDet.OpWeight;
            opWeightVm.OpWeightType = packageDet.OpWeightType;

            // The shared object is already filled at this point, so it is updated even when
            // nothing is written.
            if (evt.WeightModel != (int)YesNo.Yes)
            {
                return;
            }

            //写入配重烟框号
            if (packageDet.OpWeightType == (int)EmOpWeightType.None)
            {
                WritePlcData(1, evt.WriteWeightFxYkItemName, new int[] { evt.WeightYkNumber });
            }
        }
    }
}
