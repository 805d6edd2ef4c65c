/*
 * Runs one inbound/outbound cycle for boxes (the OutYkVm and Ykjl entries) each time an
 * InOrOutEvent arrives, and only while sorting is started and the database is connected. On the
 * outbound side, it groups each grade's channel boxes into packages of exactly PerPackageWeight.
 * It evens them against the grade's remain stock (YyRemain) by taking weight off into it or
 * deducting from it, saves the packages, then writes the next outbound box to the PLC. On the
 * inbound side, it confirms boxes entering a channel. It then sends box number and channel for a
 * read RFID through a handshake kept in SortDevice.Instance.InOrOut. The packing methods share and
 * mutate the grade's channel queues and remain weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Common;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Db;
using Com.Toolkit.ThreadEx;

namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 烟框出入库线程
    /// </summary>
    public class InOrOutThread : SyncSimpleProcess<InOrOutEvent>
    {
        //RFID入库数据源仓库
        private InByRfidRepo inRfidRepo = new InByRfidRepo();
        /// <summary>
        /// Supplies the per-grade outbound view (channel queues, remain weight) and stores both
        /// normal and emptied-out packages; one instance serves every cycle.
        /// </summary>
        private OutRepo outRepo = new OutRepo();
        //是否有多个烟道的烟框按优先出库模式出库
        private bool _manyChannelPriorityOut = false;
        /// <summary>
        /// Used only by DoWriteDataProcess, to pick the box to send for the PLC's request and to
        /// mark it as out afterwards.
        /// </summary>
        private OutPackageRepo _repo = new OutPackageRepo();

        /// <summary>
        /// Steps run in a fixed order: packaging, emptied packages, outbound PLC write, inbound
        /// confirmation, inbound channel assignment. Each step rethrows its failure wrapped with a
        /// prefix, so the first failing step skips every later step for this cycle; the error is
        /// only logged here.
        /// </summary>
        protected override void OnStateChanged(TransferValueEvent<InOrOutEvent> eventArgs)
        {
            InOrOutEvent evt = eventArgs.Obj;
            try
            {
                // When sorting is stopped or the database is offline nothing runs, but the finally
                // block still completes the event.
                if (!IsCanProcess())
                {
                    return;
                }
                #region 出库生成包处理
                DoOutProcess(evt);
                DoCreatePkYkData();
                //检查是否要写出库数据到PLC
                DoWriteDataProcess(evt);
                #endregion

                //处理入库
                #region 入库烟框入烟道确认
                DoConfirmHaveInProcess(evt);
                #endregion
                DoInProcess(evt);
            }
            catch (Exception ex)
            {
                LogHelper.Error("烟框出入库线程处理异常，" + ex.Message);
            }
            finally
            {
                // Runs after an early return or an exception too, so the event never stays
                // incomplete and IsCanDoProcess is set back to true.
                eventArgs.IsComplete = true;
                SortDevice.Instance.InOrOut.IsCanDoProcess = true;
            }
        }

        /// <summary>
        /// 检查当前状态是否可以线程中处理逻辑
        /// </summary>
        private bool IsCanProcess()
        {
            //系统不是处于出库过程中，不处理
            if (!SortDevice.Instance.IsStartSort)
            {
                return false;
            }
            if (!SortDevice.Instance.DbConnection)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 处理入库烟框入烟道确认
        /// </summary>
        private void DoConfirmHaveInProcess(InOrOutEvent evt)
        {
            try
            {
                // Zero or below means there is no pending confirmation request.
                if (evt.InYkConfirmRequest <= 0)
                {
                    return;
                }
                var obj = DbManager.Ykjl.GetByNumber(evt.InYkConfirmRequest);
                if (obj == null)
                {
                    LogHelper.Error(string.Format("未找到入库烟框号{0}的烟框入烟道确认信息", evt.InYkConfirmRequest));
                    return;
                }
                // The record is marked confirmed only after the PLC write reports success; a
                // failed write leaves it unconfirmed, so a request still present in a later cycle
                // is handled again.
                if (WritePlcData(1, evt.WriteInYkConfirmItemName, obj.Number))
                {
                    DbManager.Ykjl.UpdateInConfirm(obj.Number);
                }
            }
            catch (Exception ex)
            {
                // Only the original message is carried into the new exception.
                throw new Exception("烟框进入烟道确认处理异常，" + ex.Message);
            }
        }

        /// <summary>
        /// A box is written only when the PLC shows no request (RfidRequestYkNumber is 0) and no
        /// earlier write awaits acknowledgement (LastWriteInYkNumber is 0). The PLC echoing the
        /// written number clears the pending value. Without an echo, the pending value is dropped 2
        /// seconds after the write time.
        /// </summary>
        private void DoInProcess(InOrOutEvent evt)
        {
            try
            {
                //如果不允许写烟框到PLC，直接返回
                if (!evt.IsCanWriteIn)
                {
                    return;
                }
                //如果PLC正处于请求写入，则正处于烟框入库分配烟道流程中，sort将等待PLC完成烟框读取完成
                //将处于检查期间
                if (evt.RfidRequestYkNumber != 0)
                {
                    //是上一次写入到PLC的入烟框请求
                    if (evt.RfidRequestYkNumber == SortDevice.Instance.InOrOut.LastWriteInYkNumber)
                    {
                        // Acknowledged: with the pending number cleared, the next box can be
                        // written once the PLC request drops back to 0.
                        SortDevice.Instance.InOrOut.LastWriteInYkNumber = 0;
                        SortDevice.Instance.InOrOut.LastWriteInYkTime = DateTime.Now;
                    }
                    // Any non-zero request blocks new writes, even a number other than the pending
                    // one.
                    return;
                }
                //PLC并没有烟框请求，系统还认为烟框没有被写入处=
                else if (SortDevice.Instance.InOrOut.LastWriteInYkNumber != 0)
                {
                    //已经经过了2秒，系统检查PLC请求重置状态
                    if (DateTime.Now.Subtract(SortDevice.Instance.InOrOut.LastWriteInYkTime).TotalSeconds >= 2)
                    {
                        // Timeout example: written at 10.0 s and still no request at 12.0 s, so
                        // the pending number and LastReadRfid are cleared.
                        SortDevice.Instance.InOrOut.LastWriteInYkNumber = 0;
                        SortDevice.Instance.InOrOut.LastReadRfid = string.Empty;
                    }
                    return;
                }

                //最后进行处理某个烟框的配方
                string rfid = inRfidRepo.GetRfidInfo();
                if (string.IsNullOrEmpty(rfid))
                {
                    return;
                }
                // The lookup and the log always receive lower-case RFID text.
                rfid = rfid.ToLower();
                LogHelper.Info("获取到RFID值：" + rfid);
                var yk = inRfidRepo.GetInYkData(rfid);
                //本地库没存在RFID，本软件直接不给PLC发烟道号，PLC与其他系统交互分配
                if (yk == null)
                {
                    // No PLC write and no pending state; the event is just marked complete.
                    evt.IsComplete = true;
                    return;
                }
                //烟框重新入库，直接把烟框号和烟道号写给PLC
                else if (yk.IsCreateInData)
                {
                    // For re-created inbound data the pending number is recorded whatever the
                    // write returns; if nothing reached the PLC, the 2-second timeout clears it.
                    WritePlcData(1, evt.WriteInChannelYkItemName, yk.Number, yk.ChannelNo);
                    SortDevice.Instance.InOrOut.LastWriteInYkNumber = yk.Number;
                    SortDevice.Instance.InOrOut.LastWriteInYkTime = DateTime.Now;
                    evt.IsComplete = true;
                }
                else if (WritePlcData(1, evt.WriteInChannelYkItemName, yk.Number, yk.ChannelNo))
                {
                    // Reached only on a successful write; a failed write leaves nothing pending.
                    SortDevice.Instance.InOrOut.LastWriteInYkNumber = yk.Number;
                    SortDevice.Instance.InOrOut.LastWriteInYkTime = DateTime.Now;
                    // Only boxes in Init or Break state are recorded as entered; other states get
                    // their channel written without a new entry.
                    if (yk.State == (int)YkjlState.Init || yk.State == (int)YkjlState.Break)
                    {
                        inRfidRepo.AddYkHaveIn(yk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("烟框入库处理，分配烟道异常，" + ex.Message);
            }
        }

        /// <summary>
        /// Builds packages for all grades in one pass and hands them to outRepo.AddPackageData. If
        /// some multi-channel grade can fill a package, it repeats until none can and saves without
        /// checks. Otherwise each grade is processed once with channels in ascending FreeCount, and
        /// packages are saved only if every one passes the checks below.
        /// </summary>
        private void DoOutProcess(InOrOutEvent evt)
        {
            try
            {
                //如果设置了有更新数据更新
                if (evt.WaitUpdateYk != null)
                {
                    // Applied before the grade list is read, so the list is built after this
                    // update.
                    DbManager.Ykjl.Update(evt.WaitUpdateYk);
                }

                List<OutYyGradeVm> gradeVmList = outRepo.GetYyGradeVmList();
                // An empty list, unlike null, still reaches AddPackageData with an empty queue.
                if (gradeVmList == null)
                {
                    return;
                }
                Queue<OutPackageVm> packageQueue = new Queue<OutPackageVm>();

                if (OutIsHaveOneGradeManyChannel(gradeVmList))
                {
                    // The loop ends only once OutIsHaveOneGradeManyChannel turns false, which
                    // depends on the two packing calls lowering ChannelTotalWeight.
                    while (OutIsHaveOneGradeManyChannel(gradeVmList))
                    {
                        // Grades with more channels go first. The remain step always takes
                        // channels in descending FreeCount, while the single-channel step follows
                        // _manyChannelPriorityOut.
                        foreach (OutYyGradeVm item in gradeVmList.Where(x => x.ChannelCount > 1).OrderByDescending(x => x.ChannelCount).ToList())
                        {
                            OutUseRemainWeightProcess2(item, packageQueue, false);
                            OutOnlyChannelWeightProcess(item, packageQueue, _manyChannelPriorityOut);
                        }
                    }
                    outRepo.AddPackageData(gradeVmList, packageQueue);
                }
                else
                {
                    foreach (OutYyGradeVm item in gradeVmList)
                    {
                        OutUseRemainWeightProcess2(item, packageQueue, true);
                        OutOnlyChannelWeightProcess(item, packageQueue, true);
                    }

                    // Any failed check returns before AddPackageData, so nothing built in this
                    // cycle is passed on, although the in-memory queues and remain weights were
                    // already changed.
                    Dictionary<long, OutPackageDetVm> dict = new Dictionary<long, OutPackageDetVm>();
                    foreach (OutPackageVm package in packageQueue)
                    {
                        foreach (OutPackageDetVm det in package.DetList)
                        {
                            // A box id appearing in two packages of this cycle aborts the whole
                            // save.
                            if (dict.ContainsKey(det.YkId))
                            {
                                LogHelper.Error(string.Format("烟框号：{0} 重复生成包，生成烟包数据异常 ", det.YkNumber));
                                return;
                            }
                            else if (DbManager.PackageDet.GetByYkNumber(det.YkNumber) != null)
                            {
                                LogHelper.Error(string.Format("烟框号：{0} 重复生成包，该烟框已经存在包装明细表中 ", det.YkNumber));
                                return;
                            }
                            else if (Math.Round(det.FinallyWeight, 2) == 0d)
                            {
                                // A final weight rounding to 0.00 makes later cycles pass true to
                                // the single-channel step in the multi-channel branch; the flag is
                                // reset only after a successful save here.
                                LogHelper.Info(string.Format("烟框号：{0} 的最终配重为0，已启用更满的烟道优先出库", det.YkNumber));
                                _manyChannelPriorityOut = true;
                                return;
                            }
                            else
                            {
                                dict.Add(det.YkId, det);
                            }
                        }
                        // Rounded to two decimals and compared exactly: for a package weight of
                        // 200, 199.996 rounds to 200.00 and passes, 199.99 fails.
                        if (Math.Round(package.Weight, 2) !=
                            DbManager.Param.Param.PerPackageWeight)
                        {
                            LogHelper.Error(string.Format("烟叶等级{0} 的包重量{1}不等于设定的包重量",
                                package.DjCode, package.Weight));
                            return;
                        }
                      
                    }

                    _manyChannelPriorityOut = false;
                    outRepo.AddPackageData(gradeVmList, packageQueue);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("烟框出库，生成烟叶包处理异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 检查出库任务是否有一个等级有多道烟道数据
        /// </summary>
        private bool OutIsHaveOneGradeManyChannel(List<OutYyGradeVm> gradeVmList)
        {
            // True only when a grade has more than one channel and its ChannelTotalWeight reaches
            // PerPackageWeight; a 3-channel grade holding 150 against 200 does not count.
            bool haveData = gradeVmList.Any(x => x.ChannelCount > 1);
            if (haveData)
            {
                haveData = false;
                var list = gradeVmList.Where(x => x.ChannelCount > 1).ToList();
                foreach (OutYyGradeVm item in list)
                {
                    if (item.ChannelTotalWeight >= DbManager.Param.Param.PerPackageWeight)
                    {
                        haveData = true;
                        break;
                    }
                }
            }
            return haveData;
        }

        /// <summary>
        /// 使用剩余数据库里的烟叶进行配重生成烟叶包。
        /// </summary>
        private void OutUseRemainWeightProcess(OutYyGradeVm grade, Queue<OutPackageVm> packageQueue, bool isUseMoreChannel)
        {
            // Builds at most one package for the grade from channel boxes in order, evening each
            // box against the remain weight: excess is taken off into YyRemain, shortfall is
            // deducted from it. The same steps form the fallback of OutUseRemainWeightProcess2.
            float perPkWeight = DbManager.Param.Param.PerPackageWeight;
            if (grade.TotalWeight < perPkWeight)
            {
                return;
            }
            float minWeight = DbManager.Param.Param.MinGrandYyOpWeight;
            if (grade.RemainWeight < minWeight)
            {
                return;
            }
            List<OutChannelVm> channelVmList = null;
            if (isUseMoreChannel)
            {
                // true sorts by ascending FreeCount, false by descending; one ordering is used for
                // both the preview and the dequeuing below.
                channelVmList = grade.ChannelList.OrderBy(x => x.FreeCount).ToList();
            }
            else
            {
                channelVmList = grade.ChannelList.OrderByDescending(x => x.FreeCount).ToList();
            }
            float yyWeight = 0;
            Queue<OutYkVm> ykQueue = new Queue<OutYkVm>();
            bool isHaveData = false;
            // Preview only: iterating does not remove boxes. It collects boxes until the next
            // would reach the package weight, so the sum stays below it; with 200 and boxes 80,
            // 70, 60 it collects 80 and 70 and stops at 60.
            foreach (OutChannelVm channelVm in channelVmList)
            {
                foreach (OutYkVm yk in channelVm.YkQueue)
                {
                    if (yyWeight + yk.Weight >= perPkWeight)
                    {
                        isHaveData = true;
                        break;
                    }
                    yyWeight += yk.Weight;
                    ykQueue.Enqueue(yk);
                }
                if (isHaveData)
                {
                    break;
                }
            }
            //找到重量最小的一个烟框，
            //如果所有多烟道烟框重量加上剩余重量不足一个包重量则退出
            //或者烟框数量*最大匹重量小于包重量，退出
            //或者只要有一个烟道小于最大匹重量，退出
            float perKuangMaxWeight = grade.PerKuangMaxWeight;
            // Gives up when no collected box is below the per-box limit, which includes the case
            // where nothing was collected.
            if (!ykQueue.Any(x => x.Weight < perKuangMaxWeight))
            {
                return;
            }
            yyWeight = ykQueue.Sum(x => x.Weight);
            // Also gives up when boxes plus remain stock cannot reach a package, or when the
            // collected boxes capped at the limit cannot; three boxes with limit 60 give 180,
            // below 200.
            if (yyWeight + grade.RemainWeight < perPkWeight)
            {
                return;
            }
            else if (ykQueue.Count * perKuangMaxWeight < perPkWeight)
            {
                return;
            }

            //满足条件
            ykQueue.Clear();


            // Queued before it is filled, so it stays in packageQueue even if the channels run out
            // first.
            OutPackageVm package = new OutPackageVm { DjCode = grade.DjCode, DetList = new List<OutPackageDetVm>() };
            packageQueue.Enqueue(package);
            yyWeight = 0;
            float waitOpWeight = 0, opWeight = 0;
            isHaveData = false;

            //确定从剩余数据表中取出来的烟叶有多少，满足最小的一个包
            foreach (OutChannelVm channelVm in channelVmList)
            {
                // Boxes are dequeued from here on, so the grade's channel queues shrink.
                while (channelVm.YkQueue.Count > 0)
                {
                    waitOpWeight = perPkWeight - package.Weight;
                    if (waitOpWeight <= 0)
                    {
                        isHaveData = true;
                        break;
                    }
                    OutYkVm yk = channelVm.YkQueue.Dequeue();
                    EmOpWeightType opType = EmOpWeightType.不匹重;
                    //剩余重量比包重量大了，需要把剩余的补充到一个满包
                    if (yk.Weight > waitOpWeight)
                    {
                        // Package 200, limit 50: with 30 missing and a 45 box, 15 is taken off
                        // into remain.
                        opType = EmOpWeightType.从剩余取出去;
                        opWeight = yk.Weight - waitOpWeight;
                    }
                    else if (yk.Weight == waitOpWeight)
                    {
                        opType = EmOpWeightType.不匹重;
                    }
                    else
                    {
                        //烟道烟框重量大于剩余重量，则剩余重量用不完，
                        //需要将烟框重量匹配为一个烟框的最大匹重
                        yyWeight = waitOpWeight > perKuangMaxWeight ? perKuangMaxWeight : waitOpWeight;
                        // With 120 missing the target is min(120, 50) = 50; a 40 box gets 10
                        // deducted from remain, a 60 box gets 10 taken off.
                        if (yk.Weight > yyWeight)
                        {
                            opType = EmOpWeightType.从剩余取出去;
                            opWeight = yk.Weight - yyWeight;
                        }
                        else if (yk.Weight == yyWeight)
                        {
                            opType = EmOpWeightType.不匹重;
                        }
                        else
                        {
                            //这种情况就是剩余不够一个包，需要烟框补重量
                            opType = EmOpWeightType.扣出去;
                            opWeight = yyWeight - yk.Weight;
                        }
                    }

                    OutPackageDetVm packDet = OutCreatePackageDetVm(yk);
                    packDet.OpWeight = opWeight;
                    packDet.OpWeightType = opType;
                    package.DetList.Add(packDet);
                    //扣出去的话使用剩余重量减去，否则加到剩余重量中
                    if (opType == EmOpWeightType.扣出去)
                    {
                        // Deductions lower the remain weight; every other type adds opWeight to
                        // it.
                        grade.YyRemain.Weight -= opWeight;
                    }
                    else
                    {
                        grade.YyRemain.Weight += opWeight;
                    }
                }
                if (isHaveData)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Tries three ways in order to build one package for the grade. First, entirely from
        /// remain stock when it exceeds a package plus minWeight. Second, from leading channel
        /// boxes topped up from remain stock. Last, the channel evening also used by
        /// OutUseRemainWeightProcess. Each queues at most one package and adjusts
        /// grade.YyRemain.Weight.
        /// </summary>
        private void OutUseRemainWeightProcess2(OutYyGradeVm grade, Queue<OutPackageVm> packageQueue, bool isUseMoreChannel)
        {
            float minWeight = DbManager.Param.Param.MinGrandYyOpWeight;
            //烟叶的剩余数据库数据不足以再生成一个烟包，则返回
            if (grade.RemainWeight < minWeight)
            {
                return;
            }
            float perPkWeight = DbManager.Param.Param.PerPackageWeight;
            //当剩余数量大于一个包加上不允许剩余的重量时，
            //需要需要剩余数据库指定一定形成一个平均包
            if (grade.RemainWeight > perPkWeight + minWeight)
            {
                //使用剩余重量和最大匹重量求出需要使用最少多少个包并且匹重完全
                int pkCount = (int)Math.Ceiling(perPkWeight / grade.PerKuangMaxWeight);
                // Splits the package into the fewest chunks not above the per-box limit: 200 with
                // limit 70 gives 3 chunks averaging ceil(66.67) = 67, so 67, 67, 66; limit 50
                // gives four chunks of 50.
                float pkAvgWeight = (float)Math.Ceiling(perPkWeight / pkCount);
                List<float> opWeightList = new List<float>(pkCount);
                float needOpWeight = DbManager.Param.Param.PerPackageWeight;
                float opWeight = 0;
                while (needOpWeight > 0)
                {
                    opWeight = needOpWeight > pkAvgWeight ? pkAvgWeight : needOpWeight;
                    opWeightList.Add(opWeight);
                    needOpWeight -= opWeight;
                }
                //在配重的基础了生成烟叶包
                OutPackageVm package = outRepo.GetInsertOutPackage(grade.DjCode, opWeightList);
                packageQueue.Enqueue(package);
                grade.YyRemain.Weight -= package.Weight;
            }
            else
            {
                if (grade.TotalWeight < perPkWeight)
                {
                    return;
                }
                List<OutChannelVm> channelVmList = null;
                if (isUseMoreChannel)
                {
                    channelVmList = grade.ChannelList.OrderBy(x => x.FreeCount).ToList();
                }
                else
                {
                    channelVmList = grade.ChannelList.OrderByDescending(x => x.FreeCount).ToList();
                }
                float yyWeight = 0;
                // Remain stock usable while still leaving minWeight behind.
                float maxAllowRemain = grade.RemainWeight - minWeight;
                Queue<OutYkVm> ykQueue = new Queue<OutYkVm>();
                bool isHaveData = false;
                // Preview without dequeuing, and the box that reaches the target is included.
                // Package 200, min 10, remain 100 (usable 90): boxes 45, 48, 55 give 135, 183,
                // then 238, so all three are collected.
                foreach (OutChannelVm channelVm in channelVmList)
                {
                    foreach (OutYkVm yk in channelVm.YkQueue)
                    {
                        ykQueue.Enqueue(yk);
                        if (yyWeight + maxAllowRemain + yk.Weight >= perPkWeight)
                        {
                            isHaveData = true;
                            break;
                        }
                        yyWeight += yk.Weight;
                    }
                    if (isHaveData)
                    {
                        break;
                    }
                }
                //找到重量最小的一个烟框，
                //如果所有多烟道烟框重量加上剩余重量不足一个包重量则退出
                //或者烟框数量*最大匹重量小于包重量，退出
                //或者无烟框最大重量小于最大匹重量，退出
                float perKuangMaxWeight = grade.PerKuangMaxWeight;
                isHaveData = false;
                // In the example the sum is 148; 148 + 90 reaches 200 and the shortfall 52 is at
                // least 10, so this path is taken. If channels ran out first or the shortfall is
                // below minWeight, the fallback below runs with the queues untouched.
                yyWeight = ykQueue.Sum(x => x.Weight);
                //烟框最大重量 + 允许剩余最大重量 要比一个包要大才满足条件
                if (yyWeight + maxAllowRemain >= perPkWeight)
                {
                    //现在组成包需要的重量比剩余数据库最大允许重量要大，能组成包
                    yyWeight = perPkWeight - yyWeight;
                    if (yyWeight >= minWeight)
                    {
                        // Removes the collected boxes from the front of the channel queues,
                        // stopping at the first box not collected.
                        foreach (OutChannelVm channelVm in channelVmList)
                        {
                            while (channelVm.YkQueue.Count > 0)
                            {
                                OutYkVm checkYk = channelVm.YkQueue.Peek();
                                //所有多烟道重量最大的几个烟框匹配完之前的烟框
                                if (!ykQueue.Contains(checkYk))
                                {
                                    isHaveData = true;
                                    break;
                                }
                                else
                                {
                                    channelVm.YkQueue.Dequeue();
                                }
                            }
                            if (isHaveData)
                            {
                                break;
                            }
                        }
                        //先进行烟框重量匹配完全
                        yyWeight = 0;
                        // Caps each box at the limit and moves the excess into remain: 45 + 48 +
                        // 50 = 143, remain gains 5, and 200 − 143 = 57 must come from remain.
                        foreach (OutYkVm yk in ykQueue)
                        {
                            if (yk.Weight > perKuangMaxWeight)
                            {
                                grade.YyRemain.Weight += yk.Weight - perKuangMaxWeight;
                                yyWeight += perKuangMaxWeight;
                            }
                            else
                            {
                                yyWeight += yk.Weight;
                            }
                        }
                        yyWeight = perPkWeight - yyWeight;

                        //经过从大的匹重的烟框平均到最后一个烟框按最大匹重量占用烟道数量
                        float pkAvgWeight = (float)Math.Ceiling(yyWeight / Math.Ceiling((yyWeight / perKuangMaxWeight)));
                        List<float> opWeightList = new List<float>();
                        float opWeight2 = 0;
                        float needOpWeight = yyWeight;
                        while (needOpWeight > 0)
                        {
                            opWeight2 = needOpWeight > pkAvgWeight ? pkAvgWeight : needOpWeight;
                            opWeightList.Add(opWeight2);
                            needOpWeight -= opWeight2;
                        }
                        OutPackageVm package = outRepo.GetInsertOutPackage(grade.DjCode, opWeightList);
                        foreach (OutYkVm yk in ykQueue)
                        {
                            OutPackageDetVm packDet = OutCreatePackageDetVm(yk);
                            //烟框的最大匹重不可以超过烟道最大限制数量，高的不能要
                            if (packDet.YkWeight > perKuangMaxWeight)
                            {
                                // Matches the capping above: the box is marked with its excess
                                // taken off.
                                packDet.OpWeight = packDet.YkWeight - perKuangMaxWeight;
                                packDet.OpWeightType = EmOpWeightType.从剩余取出去;
                            }
                            package.DetList.Add(packDet);
                        }
                        packageQueue.Enqueue(package);
                        // In the example the remain weight ends 52 lower: +5 from capping, −57 for
                        // the chunks.
                        grade.YyRemain.Weight -= yyWeight;
                        return;
                    }
                }

                //匹重之后从至少匹重一个包烟框数据里还不够组成一个包，
                //那么就从所有烟道中找满足一个包的重量，不会筛选数量
                yyWeight = 0;
                // Fallback with the same steps as OutUseRemainWeightProcess.
                ykQueue.Clear();
                isHaveData = false;
                foreach (OutChannelVm channelVm in channelVmList)
                {
                    foreach (OutYkVm yk in channelVm.YkQueue)
                    {
                        if (yyWeight + yk.Weight >= perPkWeight)
                        {
                            isHaveData = true;
                            break;
                        }
                        yyWeight += yk.Weight;
                        ykQueue.Enqueue(yk);
                    }
                    if (isHaveData)
                    {
                        break;
                    }
                }
                //找到重量最小的一个烟框，
                //如果所有多烟道烟框重量加上剩余重量不足一个包重量则退出
                //或者烟框数量*最大匹重量小于包重量，退出
                //或者只要有一个烟道小于最大匹重量，退出
                if (!ykQueue.Any(x => x.Weight < perKuangMaxWeight))
                {
                    return;
                }
                yyWeight = ykQueue.Sum(x => x.Weight);
                if (yyWeight + grade.RemainWeight < perPkWeight)
                {
                    return;
                }
                else if (ykQueue.Count * perKuangMaxWeight < perPkWeight)
                {
                    return;
                }

                //满足条件
                ykQueue.Clear();
                // Queued before filling, so a partly filled package stays queued if every channel
                // empties first.
                OutPackageVm package2 = new OutPackageVm { DjCode = grade.DjCode, DetList = new List<OutPackageDetVm>() };
                packageQueue.Enqueue(package2);
                yyWeight = 0;
                float waitOpWeight = 0, opWeight = 0;
                isHaveData = false;

                //确定从多烟道数据表中取出来的烟叶有多少，满足最小的一个包
                foreach (OutChannelVm channelVm in channelVmList)
                {
                    while (channelVm.YkQueue.Count > 0)
                    {
                        // Relies on package2.Weight growing with each added detail; the loop ends
                        // once nothing is missing.
                        waitOpWeight = perPkWeight - package2.Weight;
                        if (waitOpWeight <= 0)
                        {
                            isHaveData = true;
                            break;
                        }
                        OutYkVm yk = channelVm.YkQueue.Dequeue();
                        EmOpWeightType opType = EmOpWeightType.不匹重;
                        //烟框比包重量大了，需要把剩余的补充到下一个包中
                        if (yk.Weight > waitOpWeight)
                        {
                            opType = EmOpWeightType.从剩余取出去;
                            opWeight = yk.Weight - waitOpWeight;
                        }
                        //刚好一样平满足匹重
                        else if (yk.Weight == waitOpWeight)
                        {
                            opType = EmOpWeightType.不匹重;
                        }
                        else
                        {
                            //当前烟道烟框不足匹重，需要补充到下一个满匹的烟框中，
                            //查找一个满包的石料，从最大匹重量大的烟框补充到新的烟框上
                            yyWeight = waitOpWeight > perKuangMaxWeight ? perKuangMaxWeight : waitOpWeight;
                            if (yk.Weight > yyWeight)
                            {
                                opType = EmOpWeightType.从剩余取出去;
                                opWeight = yk.Weight - yyWeight;
                            }
                            else if (yk.Weight == yyWeight)
                            {
                                opType = EmOpWeightType.不匹重;
                            }
                            else
                            {
                                //这种情况就是剩余不够一个包，需要烟框补重量
                                opType = EmOpWeightType.扣出去;
                                opWeight = yyWeight - yk.Weight;
                            }
                        }

                        OutPackageDetVm packDet = OutCreatePackageDetVm(yk);
                        packDet.OpWeight = opWeight;
                        packDet.OpWeightType = opType;
                        package2.DetList.Add(packDet);
                        //扣出去的话使用剩余重量减去，否则加到剩余重量中
                        if (opType == EmOpWeightType.扣出去)
                        {
                            grade.YyRemain.Weight -= opWeight;
                        }
                        else
                        {
                            grade.YyRemain.Weight += opWeight;
                        }
                    }
                    if (isHaveData)
                    {
                        // Returns once the package is full; otherwise the next channel continues
                        // the same package.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 进优先一个烟道的烟框进行配重生成烟包
        /// </summary>
        private void OutOnlyChannelWeightProcess(OutYyGradeVm grade, Queue<OutPackageVm> packageQueue, bool isUseMoreChannel)
        {
            // Fills one package from channel boxes alone. Boxes are dequeued in channel order and
            // added whole until one reaches or passes the package weight. That box's overshoot is
            // spread as take-off over the details and added to remain. The same package carries
            // into the next channel when one empties; if all empty first it is never queued,
            // though its boxes were dequeued.
            float perPkWeight = DbManager.Param.Param.PerPackageWeight;
            if (grade.ChannelTotalWeight < perPkWeight)
            {
                return;
            }
            List<OutChannelVm> channelVmList = null;
            //进优先一个烟道的烟框进行配重
            if (isUseMoreChannel)
            {
                channelVmList = grade.ChannelList.OrderBy(x => x.FreeCount).ToList();
            }
            else
            {
                channelVmList = grade.ChannelList.OrderByDescending(x => x.FreeCount).ToList();
            }
            OutPackageVm package = new OutPackageVm { DjCode = grade.DjCode, DetList = new List<OutPackageDetVm>() };
            float perKuangMaxWeight = grade.PerKuangMaxWeight;
            float avgWeight = DbManager.Param.Param.PerGetWeight;
            float waitOtWeight = 0, ykWeight = 0, opWeight = 0;
            foreach (OutChannelVm channelVm in channelVmList)
            {
                bool isFlag = false;
                while (channelVm.YkCount > 0)
                {
                    OutYkVm yk = channelVm.YkQueue.Dequeue();
                    
                    if (package.Weight + yk.Weight < perPkWeight)
                    {
                        package.DetList.Add(OutCreatePackageDetVm(yk));
                    }
                    else
                    {
                        // Package at 170 of 200 plus a 45 box leaves 15 to take off; landing
                        // exactly on 200 gives 0 and skips the spreading.
                        waitOtWeight = yk.Weight - (perPkWeight - package.Weight);
                        package.DetList.Add(OutCreatePackageDetVm(yk));
                        if (waitOtWeight > 0)
                        {
                            // Evaluated lazily, so the heaviest-first order by YkWeight is
                            // recomputed on every pass below.
                            var checkYkDetList = package.DetList.OrderByDescending(x => x.YkWeight);

                            ykWeight = waitOtWeight;

                            // avgWeight caps each over-limit detail's share per pass: 15 spread
                            // over two such details gives at most ceil(7.5) = 8 each, so 8 then 7.
                            // With none over the limit the whole overshoot may go to one detail.
                            int r = checkYkDetList.Where(x => x.FinallyWeight > perKuangMaxWeight).Count();
                            avgWeight = r == 0 ? waitOtWeight : (float)Math.Ceiling(waitOtWeight / r);
                            r = 0;
                            //把剩余的重量匹配到烟框上，每次都从最大的重量的烟道的烟框开始匹配。
                            while (ykWeight > 0)
                            {
                                r++;
                                foreach (OutPackageDetVm packDet in checkYkDetList)
                                {
                                    //还有重量至少比剩余重量多，那么匹重剩余
                                    if (packDet.FinallyWeight > ykWeight)
                                    {
                                        //烟框满匹，需要分批次安排批重量给烟框，防止一次增加太多重量问题
                                        if (packDet.FinallyWeight >= perKuangMaxWeight)
                                        {
                                            // Only details whose FinallyWeight exceeds what is
                                            // left take part; at or above the limit they take at
                                            // most avgWeight, below it they take all that is left.
                                            opWeight = ykWeight > avgWeight ? avgWeight : ykWeight;
                                        }
                                        else
                                        {
                                            opWeight = ykWeight;
                                        }
                                        if (opWeight == 0)
                                        {
                                            break;
                                        }
                                        ykWeight -= opWeight;
                                        packDet.OpWeight += opWeight;
                                        packDet.OpWeightType = opWeight == 0 ? EmOpWeightType.不匹重 : EmOpWeightType.从剩余取出去;
                                    }
                                }
                                // After 1000 passes the whole packageQueue is cleared, including
                                // packages built for other grades this cycle, and this package is
                                // not queued.
                                if (r > 1000)
                                {
                                    LogHelper.Info("只用烟道烟框进行配重处理，循环次数 超过1000");
                                    packageQueue.Clear();
                                    return;
                                }
                            }
                        }
                        packageQueue.Enqueue(package);
                        // Overshoot goes into remain stock; it is 0 when the last box landed
                        // exactly on the package weight.
                        grade.YyRemain.Weight += waitOtWeight;
                        isFlag = true;
                        break;
                    }
                }
                if (isFlag)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 外部包装烟包明细对象
        /// </summary>
        private OutPackageDetVm OutCreatePackageDetVm(OutYkVm yk)
        {
            // Starts with no adjustment; callers set OpWeight and OpWeightType afterwards where
            // needed.
            return new OutPackageDetVm
            {
                YkId = yk.YkjlId,
                ChannelNo = yk.ChannelNo,
                YkNumber = yk.YkNumber,
                YkWeight = yk.Weight,
                OpWeight = 0,
                OpWeightType = EmOpWeightType.不匹重
            };
        }

        /// <summary>
        /// 生成烟框排空产生的烟包数据
        /// </summary>
        public void DoCreatePkYkData()
        {
            // First stores packages for every box in state 2 outside
            // SortDevice.Instance.BreakChannelNo. Then, for each grade with State 1, it stores an
            // emptied package for its Out-state boxes only when their weight plus the remain
            // weight cannot make a full package. Boxes 80 + 60 with remain 30 give 170, below 200,
            // so they are packaged as emptied.
            try
            {
                List<Ykjl> yks = DbManager.Ykjl.GetListByState(2);
                yks = yks.Where(x => x.ChannelNo != SortDevice.Instance.BreakChannelNo).ToList();
                //生成烟框排空的之前烟叶数据
                if (yks.Count > 0)
                {
                    outRepo.AddPkPackageData(yks);
                }

                List<string> djCodeList = DbManager.YyDj.GetList().Where(x => x.State == 1).Select(x => x.DjCode).ToList();
                if (djCodeList.Count == 0)
                {
                    return;
                }
                int firstState = (int)EmYkState.Out;
                var param = DbManager.Param.Param;
                foreach (string djCode in djCodeList)
                {
                    var pkYkList = DbManager.Ykjl.GetListByDjCodeAndState(djCode, firstState);
                    if (pkYkList.Count == 0)
                    {
                        continue;
                    }
                    float pkWeight = pkYkList.Sum(x => x.Weight);
                    float remainWeight = 0f;
                    var remainVal = DbManager.YyRemain.GetByDjCode(djCode);
                    // A grade without a remain record counts as 0.
                    if (remainVal != null)
                    {
                        remainWeight = remainVal.Weight;
                    }
                    // Grades that can still make a full package are skipped.
                    if (pkWeight + remainWeight >= param.PerPackageWeight)
                    {
                        continue;
                    }
                    outRepo.AddPkPackageData(djCode,pkWeight, pkYkList);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("生成出库排空烟框数据异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 处理出库写烟框数据到PLC
        /// </summary>
        private void DoWriteDataProcess(InOrOutEvent evt)
        {
            // Writes are chained with &&: the weight is written only after the data write
            // succeeds, and the finish flag only after both. UpdateYkOut runs only when all three
            // succeed.
            if (!evt.IsCanWriteOut)
            {
                return;
            }
            //确认PLC发来的请求烟框数据
            var yk = _repo.GetNeedOutPackageYk(evt.ReceiveOutYkNumber);
            if (yk == null)
            {
                // No box for this request: the event is completed without any PLC write.
                evt.IsComplete = true;
                return;
            }
            else if (WritePlcData(1, evt.WriteOutYkDataItemName, yk.YkNumber, yk.ChannelNo, yk.TwFlag, yk.PkFlag, yk.DjFlag, yk.YkIndex) &&
                WriteTPlcData(1, evt.WriteOutYkWeightItemName, new float[] { yk.YkFinallyWeight }) && WritePlcData(1, evt.WriteOutYkFinishFlagItemName, yk.InsertFlag, 0, 0, 1))
            {
                _repo.UpdateYkOut(yk);
            }
        }
    }
}
