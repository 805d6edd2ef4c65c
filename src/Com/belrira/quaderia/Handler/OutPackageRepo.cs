/*
 * Builds the record for the next frame to leave a package and marks it out. GetNeedOutPackageYk
 * loads the package detail chosen by lastYkIndex, then its package master and leaf grade. It
 * derives the frame's position in the package, its final weight and its insert flag from these.
 * UpdateYkOut writes the out state for the detail and its frame record together.
 */
using System;
using System.Collections.Generic;
using Com.Common;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Handler
{
    public class OutPackageRepo
    {
        /// <summary>
        /// 获取需出库烟框信息
        /// </summary>
        /// <returns></returns>
        public OutPackageYkVm GetNeedOutPackageYk(int lastYkIndex)
        {
            PackageDet need = DbManager.PackageDet.GetNeedOutYk(lastYkIndex);
            // No pending detail means there is nothing to send, so null is returned.
            if (need == null)
            {
                return null;
            }

            // This check runs only when lastYkIndex is 0. A detail already in state 1 is logged as
            // already out and skipped.
            if (lastYkIndex == 0 && need.State == 1)
            {
                LogHelper.Info(string.Format("上次出库烟框序列：{0} 烟框号：{1} 的烟框已经出库", need.Sequence, need.YkNumber));
                return null;
            }

            OutPackageYkVm outPkYkVm = new OutPackageYkVm
            {
                Id = need.Id,
                MasId = need.MasId,
                YkIndex = need.YkIndex,
                YkId = need.YkjlId,
                YkNumber = need.YkNumber,
                ChannelNo = need.ChannelNo,
                PkFlag = need.PkFlag
            };
            PackageMas mas = DbManager.PackageMas.GetById(need.MasId);
            // A missing package master throws, while a missing grade below only logs and returns
            // null.
            if (mas == null)
            {
                throw new Exception(string.Format("未找到ID为：{0} 的烟包数据", need.MasId));
            }

            YyDj djInfo = DbManager.YyDj.GetByDjCode(need.DjCode);
            if (djInfo == null)
            {
                LogHelper.Info("未找到等级代码：" + need.DjCode + " 的等级信息");
                return null;
            }
            // DjFlag comes from the grade table, not from the package detail.
            outPkYkVm.DjFlag = djInfo.DjFlag;

            // The last sequence is tested first, so a one-frame package is marked Behind, not
            // Front.
            if (need.Sequence == mas.YkCount)
            {
                outPkYkVm.TwFlag = (int)TwFlag.Behind;
            }
            else if (need.Sequence == 1)
            {
                outPkYkVm.TwFlag = (int)TwFlag.Front;
            }
            else
            {
                outPkYkVm.TwFlag = (int)TwFlag.Middle;
            }

            //配重烟框
            float yyAddWeight;
            // Type 1 adds the counterweight and type 2 subtracts it; for example 20.5 and 0.3 give
            // 20.8 or 20.2.
            if (need.OpWeightType == (int)EmOpWeightType.Plus)//正向配重
            {
                yyAddWeight = need.YkWeight + need.OpWeight;
            }
            else if (need.OpWeightType == (int)EmOpWeightType.Decrease) //反向配重
            {
                yyAddWeight = need.YkWeight - need.OpWeight;
            }
            else
            {
                yyAddWeight = need.YkWeight;
            }
            // The weight, with any counterweight applied, is cut to two decimals, so 20.857
            // becomes 20.85.
            outPkYkVm.YkFinallyWeight = SaveTwoFloat(yyAddWeight);

            // Frames on the channel numbered IdHelper.InsertChannelNo get flag 2, and all other
            // channels get 1.
            outPkYkVm.InsertFlag = outPkYkVm.ChannelNo == IdHelper.InsertChannelNo ? 2 : 1;


            return outPkYkVm;
        }

        /// <summary>
        /// Package detail and frame record are marked out in one transaction.
        /// </summary>
        public bool UpdateYkOut(OutPackageYkVm vm)
        {
            var sqls = new List<string>(2);
            sqls.Add(DbManager.PackageDet.GetUpdateOutSql(vm.Id));
            sqls.Add(DbManager.Ykjl.GetUpdateOutSql(vm.YkId));
            // The result is the transaction's success flag, so false means neither row was
            // updated.
            return SqlMdHelper.Create("").ExecuteTransaction(sqls);
        }

        /// <summary>
        /// 保留两位小数点
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private float SaveTwoFloat(float f)
        {
            // Truncates toward zero rather than rounding: 12.349 gives 12.34 and -1.239 gives
            // -1.23.
            return (int)(f * 100) / 100f;
        }
    }
}
