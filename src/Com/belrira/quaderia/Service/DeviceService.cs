/*
 * Turns operator actions into PLC writes and runs the database side of starting and ending an
 * acquisition batch. Each device method writes a small int array to a named data group through
 * SortDevice.Instance.PlcTool. The multi-slot operations first read the whole group, change one
 * slot and write it all back, so the other slots keep their current values. StartSort and EndSort
 * gather SQL statements from the DAOs into one list and run it as a single transaction. Only after
 * a commit do they update the shared IdHelper.Batch and send a clearing command to the PLC.
 * CheckCanFinish and GetYkInfoByNumber only read the database.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// 设备业务服务类
    /// </summary>
    public class DeviceService
    {
        /// <summary>
        /// 开始设备
        /// </summary>
        public void StartDevice()
        {
            // Start and stop share the StartDevice group; only the written value differs, 1 here
            // and 2 in StopDevice.
            string groupName = "StartDevice";
            int[] data = new int[] { 1 };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 停止设备
        /// </summary>
        public void StopDevice()
        {
            string groupName = "StartDevice";
            int[] data = new int[] { 2 };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 清空通道烟框
        /// </summary>
        public void ClearChannelYk()
        {
            // EndSort sends this after its batch transaction commits.
            string groupName = "ClearYk";
            int[] data = new int[] { 1 };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 设备清零
        /// </summary>
        public void ClearDevice()
        {
            // StartSort sends this after the new batch is committed.
            string groupName = "ClearDevice";
            int[] data = new int[] { 1 };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 主线站烟框出库操作
        /// </summary>
        /// <param name="operate">1：允许出库 2：禁止出库</param>
        public void MainLineGoExit(int operate)
        {
            string groupName = "MainLineGoExit";
            // The value is written as given, with no range check.
            int[] data = new int[] { operate };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 预约通道号，告诉PLC该通道收购的烟
        /// </summary>
        /// <param name="ykNumber">烟框号</param>
        /// <param name="channelNo">通道号</param>
        public void WriteInYkData(int ykNumber, int channelNo)
        {
            string groupName = "WriteInChannelYk";
            // Slot order matters: the frame number goes first and the channel number second, both
            // in one write.
            int[] data = new int[] { ykNumber, channelNo };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 过渡站操作
        /// </summary>
        /// <param name="gtNumber">过渡站号</param>
        /// <param name="dataIndex">操作索引</param>
        /// <param name="operate">操作</param>
        public void GtOperate(int gtNumber, int dataIndex, int operate)
        {
            string groupName = "GtOperate";
            // The buffer is sized to the group's five slots. Slot 0 always receives gtNumber, and
            // dataIndex picks the slot for operate; e.g. gtNumber 3, dataIndex 2, operate 1 writes
            // [3, old, 1, old, old]. A dataIndex of 0 lets operate overwrite gtNumber. An index
            // outside 0 to 4 throws after the read, so nothing is written.
            int[] data = new int[5];
            // Reading first keeps the slots this call does not touch at the values the PLC
            // currently holds.
            SortDevice.Instance.PlcTool.GetPlcData(1, groupName, ref data);
            data[0] = gtNumber;
            data[dataIndex] = operate;
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 旋烟风阀操作
        /// </summary>
        /// <param name="dataIndex">操作索引</param>
        /// <param name="operate">操作</param>
        public void XuanZSFOperate(int dataIndex, int operate)
        {
            string groupName = "XuanZSFOperate";
            // This uses the same read-change-write pattern over a two-slot group, so dataIndex
            // must be 0 or 1.
            int[] data = new int[2];
            SortDevice.Instance.PlcTool.GetPlcData(1, groupName, ref data);
            data[dataIndex] = operate;
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 行烟风阀操作
        /// </summary>
        /// <param name="dataIndex">操作索引</param>
        /// <param name="operate">操作</param>
        public void XingZSFOperate(int dataIndex, int operate)
        {
            string groupName = "XingZSFOperate";
            // This is a two-slot read-change-write, as in XuanZSFOperate.
            int[] data = new int[2];
            SortDevice.Instance.PlcTool.GetPlcData(1, groupName, ref data);
            data[dataIndex] = operate;
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 拓撲架操作
        /// </summary>
        /// <param name="dataIndex">操作索引</param>
        /// <param name="operate">操作</param>
        public void TsjOperate(int dataIndex, int operate)
        {
            string groupName = "TsjOperate";
            int[] data = new int[2];
            SortDevice.Instance.PlcTool.GetPlcData(1, groupName, ref data);
            data[dataIndex] = operate;
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 门式风阀开门
        /// </summary>
        /// <param name="operate">操作 1：开始 2：停止</param>
        public void MenSfOpenDoor(int operate)
        {
            string groupName = "MenSfOpenDoor";
            // Opening and closing use separate groups, so each has its own start/stop value.
            int[] data = new int[] { operate };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }

        /// <summary>
        /// 门式风阀关门
        /// </summary>
        /// <param name="operate">操作 1：开始 2：停止</param>
        public void MenSfCloseDoor(int operate)
        {
            string groupName = "MenSfCloseDoor";
            int[] data = new int[] { operate };
            SortDevice.Instance.PlcTool.SetPlcData(1, groupName, data);
        }


        /// <summary>
        /// 开始收烟框
        /// </summary>
        public ServiceResult StartSort()
        {
            ServiceResult result = new ServiceResult();
            // Every statement is collected here so the deletes and the new batch insert commit
            // together or not at all.
            List<string> list = new List<string>();
            var batchDao = DbManager.Batch;
            List<Batch> bhList = batchDao.GetByList();
            if (bhList.Count > 0)
            {
                // Clearing the listed batches matches what startup expects:
                // InitService.InitSysParam logs an error and adopts no batch when it finds more
                // than one.
                foreach (var batch in bhList)
                {
                    list.AddRange(batchDao.GetDeleteSql(batch.Id));
                }
            }
            list.Add(DbManager.D_Ykjl.GetDeleteSql());


            // The new code is the current maximum plus one: with a maximum of 41, the prefix
            // increment makes curBatchCode 42, and that value is stored.
            int curBatchCode = batchDao.GetCurMaxBatchCode();
            // One timestamp feeds both OrderDate (yyyyMMdd) and BeginTime, so the two always
            // describe the same moment.
            var now = DateTime.Now;
            Batch newBatch = new Batch()
            {
                Id = Yitter.IdGenerator.YitIdHelper.NextId(),
                OrderDate = now.ToString("yyyyMMdd"),
                BatchCode = ++curBatchCode,
                State = (int)EmBatchState.正在收,
                BeginTime = now.ToString(),
            };
            list.Add(batchDao.GetAddSql(newBatch));
            // ExecuteTransaction reports the outcome as a bool; nothing below touches the PLC or
            // memory unless it returns true.
            var bR = SqlMdHelper.Create().ExecuteTransaction(list);
            if (bR)
            {
                // Resets the last written frame number for the new batch.
                SortDevice.Instance.InOrOut.LastWriteInYkNumber = 0;
                //清零历史第10线数据
                this.ClearDevice();
                // The shared batch is replaced only after the commit, so memory never points at a
                // batch that was not saved.
                IdHelper.Batch = newBatch;
                result.Code = 200;
            }
            else
            {
                // Callers tell results apart by Code: 200 on success, and 404 here on a failed
                // transaction.
                result.Code = 404;
                result.Msg = "执行开始收购操作时插入批次收购数据失败,详情请看日志信息";
            }
            return result;
        }


        /// <summary>
        /// 完成收烟框
        /// </summary>
        public ServiceResult EndSort()
        {
            ServiceResult result = new ServiceResult();

            // EndSort depends on IdHelper.Batch having been set by StartSort or at startup. If it
            // is null, reading Id throws and the exception leaves this method.
            Batch sortData = IdHelper.Batch;
            var curBatchDao = DbManager.Batch;
            List<string> list = new List<string>();
            // Only Id, State and EndTime are filled; this partial object is what GetUpdateSql
            // receives.
            Batch batch = new Batch()
            {
                Id = sortData.Id,
                State = (int)EmBatchState.收购完成,
                EndTime = DateTime.Now.ToString(),
            };
            list.Add(curBatchDao.GetUpdateSql(batch));

            var hisBatchDao = new HisBatchDao();
            // Deletes any history rows held for this batch id before they are inserted again later
            // in the same transaction.
            list.AddRange(hisBatchDao.GetDeleteSqls(batch.Id));

            // History batches are ordered newest OrderDate first, and every one after the first
            // HisDataCount is deleted; with HisDataCount 30 and 33 stored batches, the three
            // oldest go. The list is read now, before the transaction inserts the batch being
            // closed.
            var hisBatchIdList = hisBatchDao.GetHisBatchList().OrderByDescending(x => x.OrderDate).Skip(DbManager.Param.Param.HisDataCount).Select(x => x.Id).ToList();
            if (hisBatchIdList.Count > 0)
            {
                foreach (var id in hisBatchIdList)
                {
                    list.AddRange(hisBatchDao.GetDeleteSqls(id));
                }
            }

            list.AddRange(hisBatchDao.GetInsertHisSqls(batch.Id));
            bool bR = SqlMdHelper.Create().ExecuteTransaction(list);
            if (bR)
            {
                // Memory is updated from the same values, and only after the commit.
                IdHelper.Batch.State = batch.State;
                IdHelper.Batch.EndTime = batch.EndTime;
                result.Code = 200;

                // The channel clear goes to the PLC only once the batch is closed in the database.
                this.ClearChannelYk();
            }
            else
            {
                result.Code = 404;
                result.Msg = "更新批次收购数据失败,详情请看日志信息";
            }
            return result;
        }


        /// <summary>
        /// 检查分拣收购是否能完成
        /// </summary>
        public ServiceResult CheckCanFinish()
        {
            // The checks run in this order, and the first non-zero count returns its message;
            // Success is returned only when all three counts are zero.
            var notDealCount = DbManager.D_Ykjl.GetNotDealDataCount();
            if (notDealCount > 0)
            {
                return ServiceResult.Fail("接口烟框表中还有未处理的烟框数据");
            }

            int noOutCount = DbManager.PackageDet.GetNoOutPackageCount();
            if (noOutCount > 0)
            {
                return ServiceResult.Fail("还有未出库的包装烟框");
            }


            long notOutCount = DbManager.Ykjl.GetNotOutCount();
            if (notOutCount > 0)
            {
                return ServiceResult.Fail("烟道中还有未出库的烟框");
            }

            return ServiceResult.Success();
        }


        /// <summary>
        /// 根据烟框号获取传送带烟框数据
        /// </summary>
        /// <param name="ykNumber">烟框号</param>
        public ConveyorYkVm GetYkInfoByNumber(int ykNumber)
        {
            try
            {
                Ykjl ykjl = DbManager.Ykjl.GetByNumber(ykNumber);
                // A missing frame returns null.
                if (ykjl == null) return null;

                // Weight is turned into display text with a kg suffix, e.g. 25 becomes "25kg".
                return new ConveyorYkVm()
                {
                    YkNumber = ykjl.Number,
                    DjCode = ykjl.DjCode,
                    Weight = $"{ykjl.Weight}kg",
                    ChannelNo = ykjl.ChannelNo
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and end in the same null as a missing frame, so callers cannot
                // tell the two apart.
                LogHelper.Error($"根据烟框号【{ykNumber}获取烟框信息异常，{ex.Message}】");
            }
            return null;
        }
    }
    /// <summary>
    /// 传送带烟框信息实体
    /// </summary>
    public class ConveyorYkVm
    {
        /// <summary>
        /// 烟框号
        /// </summary>
        public int YkNumber { get; set; }

        /// <summary>
        /// 等级码
        /// </summary>
        public string DjCode { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public string Weight { get; set; }

        /// <summary>
        /// 去向通道号
        /// </summary>
        public int ChannelNo { get; set; }
    }
}
