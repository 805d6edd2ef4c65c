/*
 * Decides where an incoming box goes and records it. GetRfidInfo yields the tag to handle.
 * GetInYkData then builds an InYkVm for it, trying a hand-sent record first, then system D_Ykjl
 * records for the tag, then an existing in-stock Ykjl, and last an unknown box sent to the break
 * channel. AddYkHaveIn stores the result. Channel choice runs in three stages that stop as soon as
 * one sets IsGoBreakChannel: grade settings, a common-channel position check, then free-space
 * matching. New box numbers are the current maximum Ykjl number plus one, and errors are rethrown
 * with a step-specific message prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Yitter.IdGenerator;

namespace Com.belrira.quaderia.Handler
{
    public class InByRfidRepo
    {
        /// <summary>
        /// Builds a Ykjl from the view model, stamped with the current BatchId and local time text.
        /// The insert plus one process-update per id in D_YkIdList go together to
        /// ExecuteTransaction, and its result is returned. A null or empty D_YkIdList, as for an
        /// unknown box, yields the insert alone.
        /// </summary>
        public bool AddYkHaveIn(InYkVm ykVm)
        {
           
            Ykjl ykjl = new Ykjl
            {
                Id = ykVm.Id,
                BatchId = IdHelper.BatchId,
                Number = ykVm.Number,
                Rfid = ykVm.Rfid,
                DjCode = ykVm.DjCode,
                Weight = ykVm.Weight,
                ChannelNo = ykVm.ChannelNo,
                State = ykVm.State,
                InTime = DateTime.Now.ToString()
            };

            List<string> sqlList = new List<string>();
            sqlList.Add(DbManager.Ykjl.GetAddSql(ykjl));
            if (ykVm.D_YkIdList != null && ykVm.D_YkIdList.Count > 0)
            {
                foreach (long ykId in ykVm.D_YkIdList)
                {
                    sqlList.Add(DbManager.D_Ykjl.GetUpdateProcessSql(ykId));
                }
            }

            return SqlMdHelper.Create("").ExecuteTransaction(sqlList);
        }
        /// <summary>
        /// 获取烟框RFID信息
        /// </summary>
        /// <returns></returns>
        public string GetRfidInfo()
        {
            List<string> rfidList;
            // With UseRfid set to 1 the tag comes from the first undeleted D_Ykjl record rather
            // than the reader, and no record gives an empty string.
            if (DbManager.Param.Param.UseRfid == 1)
            {
                //取出接口的第一条未删除的烟框信息
                rfidList = DbManager.D_Ykjl.GetNoDelYkRfidList();
                if (rfidList == null || rfidList.Count == 0)
                {
                    return string.Empty;
                }

                return rfidList.First();
            }
            
            //不启用RFID功能，判断前后两次读取的RFID卡是否一致
            rfidList = SortDevice.Instance.RfidTool.ReadRfid();
            if (rfidList == null || rfidList.Count == 0)
            {
                // Clearing LastReadRfid on an empty read lets the same tag be accepted again after
                // a gap.
                SortDevice.Instance.InOrOut.LastReadRfid = string.Empty;
                return string.Empty;
            }

            // Several tags in range at once count as no read and also reset the last tag.
            if (rfidList.Count > 1)
            {
                LogHelper.Info("读取到多张RFID卡信息");
                SortDevice.Instance.InOrOut.LastReadRfid = string.Empty;
                return string.Empty;
            }

            string curRfid = rfidList.First();
            // A tag equal to the last accepted one returns empty, so a box staying at the reader
            // is handled once: reads "a1", "a1" give "a1" and then "".
            if (SortDevice.Instance.InOrOut.LastReadRfid.Equals(curRfid))
            {
                return string.Empty;
            }

            SortDevice.Instance.InOrOut.LastReadRfid = curRfid;
            return rfidList.First();
        }
        /// <summary>
        /// 获取需入库烟框数据
        /// </summary>
        /// <returns></returns>
        public InYkVm GetInYkData(string rfid)
        {
            try
            {
                //获取人工发送的烟框数据
                InYkVm ykVm = GetFirstHandYk();
                if (ykVm != null)
                {
                    return ykVm;
                }

                //读取来自系统的烟包信息
                List<D_Ykjl> ykList = DbManager.D_Ykjl.GetNoDelByRfid(rfid);
                if (ykList == null || ykList.Count == 0)
                {
                    //2022-10-10： 解决出口操作位未下架的烟框码被入口再次读取问题
                    List<Ykjl> inList = DbManager.Ykjl.GetListByRfidAndIn(rfid);
                    if (inList != null && inList.Count > 0)
                    {
                        if (inList.Count > 1)
                        {
                            LogHelper.Error("烟框入库表中存在多个状态为入库,RFID:" + rfid + "的烟框记录信息");
                            return null;
                        }

                        Ykjl ykInfo = inList.First();
                        return new InYkVm
                        {
                            DjCode = ykInfo.DjCode,
                            Number = ykInfo.Number,
                            ChannelNo = ykInfo.ChannelNo,
                            State = ykInfo.State,
                            IsCreateInData = true
                        };
                    }

                    //上位未发送信息则给编号
                    int maxNumber = DbManager.Ykjl.GetMaxNumber();
                    InYkVm unknowVm = new InYkVm
                    {
                        Id = YitIdHelper.NextId(),
                        DjCode = SortDevice.Instance.UnKnowDjCode,
                        DjName = SortDevice.Instance.UnKnowDjCode,
                        Rfid = rfid,
                        Weight = 0.0f,
                        Number = ++maxNumber,
                        IsGoBreakChannel = true,
                        IsCreateInData = false,
                        State = (int)YkjlState.Break,
                        ChannelNo = SortDevice.Instance.BreakChannelNo,
                    };
                    LogHelper.Info(string.Format("未找到rfid:{0} 的接口烟框数据，排出烟框号：{1}", rfid, unknowVm.Number));
                    return unknowVm;
                }

                // When several system records share the tag, the first supplies the data and every
                // id is kept so AddYkHaveIn updates all of them.
                D_Ykjl template = ykList.First();
                ykVm = CreateInYkVm(template);
                ykVm.D_YkIdList = ykList.Select(x => x.Id).ToList();
                SetSuitChannel(ykVm);
                return ykVm;
            }
            catch (Exception ex)
            {
                throw new Exception("获取入库烟框数据异常，" + ex.Message);
            }
        }

       
        /// <summary>
        /// 获取人工发送的第一条烟框数据
        /// </summary>
        /// <returns></returns>
        private InYkVm GetFirstHandYk()
        {
            try
            {
                //读取人工发送的烟包信息
                D_Ykjl template = DbManager.D_Ykjl.GetNoDelFirstHandYk();
                if (template == null)
                {
                    return null;
                }

                InYkVm ykVm = CreateInYkVm(template);
                // A hand-sent box carries only its own record id for the later update.
                ykVm.D_YkIdList = new List<long> { template.Id };
                SetSuitChannel(ykVm);
                return ykVm;
            }
            catch (Exception ex)
            {
                throw new Exception("获取人工发送烟框数据异常，" + ex.Message);
            }

        }

        /// <summary>
        /// 为烟框设置合适的烟道
        /// </summary>
        /// <param name="yk"></param>
        private void SetSuitChannel(InYkVm yk)
        {
            //根据系统烟叶等级属性设置所属入库烟道
            SetSuitChannelBySys(yk);
            // Each stage can divert the box, and later stages run only while it is still headed
            // for a normal channel.
            if (yk.IsGoBreakChannel)
            {
                return;
            }

            //根据公共通道烟框所在位置判断是否正常入库烟框
            ComChannelPosIsDuShe(yk);
            if (yk.IsGoBreakChannel)
            {
                return;
            }

            //正常烟框设置
            SetSuitChannelByNormal(yk);
        }

        /// <summary>
        /// 常规烟团设置入库烟道
        /// </summary>
        /// <param name="yk"></param>
        private void SetSuitChannelByNormal(InYkVm yk)
        {
            //是否存在与烟框的等级编号相同的烟道，如果相同判断是否存在剩余空间
            //不存在与烟框等级编号相同的烟道，寻找存在剩余空间且为空的烟道
            try
            {
                List<InChannelVm> channelVmList = GetInChannelVmList();
                //烟框的等级存在，且烟道存在剩余空间
                List<InChannelVm> suitVmList = channelVmList.Where(x => x.DjCode.Equals(yk.DjCode) && x.FreeCount > 0).OrderByDescending(x => x.FreeCount).ToList();
                if (suitVmList.Count > 0)
                {
                    //得到了等级相同且拥有最多空闲空间的烟道
                    yk.ChannelNo = suitVmList.First().ChannelNo;
                    yk.State = (int)YkjlState.Init;
                    return;
                }

                //得到空烟道,选择序号最小的烟道
                suitVmList = channelVmList.Where(x => string.IsNullOrEmpty(x.DjCode) && x.FreeCount > 0).OrderBy(x => x.ChannelNo).ToList();
                if (suitVmList.Count > 0)
                {
                    yk.ChannelNo = suitVmList.First().ChannelNo;
                    yk.State = (int)YkjlState.Init;
                    return;
                }

                //判断1道能否使用，否则进排出道
                InChannelVm normalChannel = channelVmList.Where(x => x.DjCode.Equals(yk.DjCode) && x.ChannelNo == 1).FirstOrDefault();
                if(normalChannel != null && normalChannel.FreeCount == 0)
                {
                    yk.ChannelNo = normalChannel.ChannelNo;
                    yk.State = (int)YkjlState.Init;
                    return;
                }

                // With no usable channel the box is marked for the break channel.
                yk.ChannelNo = SortDevice.Instance.BreakChannelNo;
                yk.IsGoBreakChannel = true;
                yk.State = (int)YkjlState.Break;
                

            }
            catch (Exception ex)
            {
                throw new Exception("为烟框[rfid:" + yk.Rfid + "]设置入库烟道异常," + ex.Message);
            }
        }
        /// <summary>
        /// 按照系统的烟叶等级设置指定烟道
        /// </summary>
        /// <param name="yk"></param>
        private void SetSuitChannelBySys(InYkVm yk)
        {
            Param param = DbManager.Param.Get();
            //开启处理操作位烟框操作
            if (param.GoBackFlag == (int)YesNo.Yes)
            {
                yk.ChannelNo = SortDevice.Instance.BreakChannelNo;
                yk.State = (int)YkjlState.Break;
                yk.IsGoBreakChannel = true;
                return;
            }

            YyDj yyDj = DbManager.YyDj.GetByDjCode(yk.DjCode);
            if (yyDj == null)
            {
                // An unseen grade is stored with DjFlag 0 and State No, so it always falls into
                // the next check.
                yyDj = new YyDj
                {
                    Id = YitIdHelper.NextId(),
                    DjCode = yk.DjCode,
                    DjName = yk.DjName,
                    DjFlag = 0,
                    State = (int)YesNo.No
                };
                DbManager.YyDj.Add(yyDj);
            }

            // A grade without a flag is only logged, and the box is not diverted here, so the
            // later stages still decide its channel.
            if (yyDj.DjFlag == 0)
            {
                LogHelper.Error("烟叶等级：" + yyDj.DjCode + " 未设置等级标识，请设置等级标识");
                return;
            }

            // A grade whose State is 1 sends its boxes to the break channel.
            if (yyDj.State == 1)
            {
                yk.ChannelNo = SortDevice.Instance.BreakChannelNo;
                yk.State = (int)YkjlState.Break;
                yk.IsGoBreakChannel = true;
            }
        }

        /// <summary>
        /// 判断公共烟道烟框排序是否正常
        /// </summary>
        /// <returns></returns>
        private void ComChannelPosIsDuShe(InYkVm yk)
        {
            try
            {
                int[] comChannelYkList = SortDevice.Instance.ComChannelYkList();

                Dictionary<int, int> comChannelYkNumberMap = new Dictionary<int, int>();
                
                Dictionary<int, int> channelInPosMap = SortDevice.Instance.ChannelInPosMap;
                // Maps each channel to the box number sitting at its entry slot on the common
                // channel.
                foreach (var ch in SortDevice.Instance.ChannelInPosMap)
                {
                    //通道入口位置上的烟框号
                    comChannelYkNumberMap.Add(ch.Key, comChannelYkList[channelInPosMap[ch.Key]]);
                }
                int maxInPos = -1;
                // Stops at the first channel, in map order, whose entry box is recorded for that
                // same channel and whose channel list has reached POSStatus.InFour; that entry
                // slot becomes maxInPos.
                foreach (var comChannelYkNumber in comChannelYkNumberMap)
                {
                    if (comChannelYkNumber.Value > 0)
                    {
                        //根据烟框号获取烟框信息
                        Ykjl yk1 = DbManager.Ykjl.GetByNumber(comChannelYkNumber.Value);
                        if (yk1 != null && yk1.ChannelNo == comChannelYkNumber.Key)
                        {
                            if (SortDevice.Instance.GetChannelYkList(comChannelYkNumber.Key).Count >= (int)POSStatus.InFour)
                            {
                                maxInPos = channelInPosMap[comChannelYkNumber.Key];
                                break;
                            }
                        }
                    }
                }

                // No such channel, or a slot of 0, leaves the box on its normal route.
                if(maxInPos <= 0)
                {
                    return;
                }

                // With maxInPos 6, slots 3 to 5 are checked. One empty slot keeps the box normal,
                // and if all three are occupied it is diverted.
                for (int i = 3; i < maxInPos; i++)
                {
                    //烟道没有入烟框，正常入库
                    if (comChannelYkList[i] == 0)
                    {
                        return;
                    }
                }

                yk.IsGoBreakChannel = true;
                yk.ChannelNo = SortDevice.Instance.BreakChannelNo;
                yk.State = (int)YkjlState.Break;
            }
            catch (System.Exception ex)
            {
                throw new Exception("判断公共烟道是否堵塞异常，" + ex.Message);
            }
        }

        
        /// <summary>
        /// Channel count is the Divide-state records in that channel, plus the channel-position and
        /// common-channel entries whose number is not among those records. Throws if one channel
        /// holds two grades; DjCode is empty when it holds none.
        /// </summary>
        private List<InChannelVm> GetInChannelVmList()
        {
            try
            {
                Dictionary<int, Channel> channelMap = DbManager.Channel.Map;
                List<InChannelVm> channelVmList = new List<InChannelVm>(channelMap.Count);
                
                //公共通道的烟框信息
                List<Ykjl> comPosYkList = GetComPosYkList();
                //状态为正式 入库的烟框信息
                int ykState = (int)YkjlState.Divide;
                List<Ykjl> stateYkList = DbManager.Ykjl.GetListByStateAndInit(ykState);
                foreach (Channel channel in channelMap.Values)
                {
                    //与之对应的烟框信息
                    List<Ykjl> thisChYkList = stateYkList.Where(x => x.ChannelNo == channel.ChannelNo).ToList();
                    List<string> thisChDjCodeList = thisChYkList.Select(x => x.DjCode).Distinct().ToList();
                    if(thisChDjCodeList.Count > 1)
                    {
                        throw new Exception(string.Format("烟道{0}绑定了多个烟叶等级", channel.ChannelNo));
                    }

                    List<int> thisChPosYkList = SortDevice.Instance.GetChannelYkList(channel.ChannelNo);
                    List<int> thisChComYk = comPosYkList.Where(x => x.ChannelNo == channel.ChannelNo).Select(x => x.Number).ToList();

                    //添加有效数据集合
                    thisChPosYkList.AddRange(thisChComYk);

                    // Records {10, 11} and positions {11, 12} plus common entry {13} give 2
                    // unmatched numbers plus 2 records, so 4.
                    int ykCount = 0;
                    foreach (int no in thisChPosYkList)
                    {
                        if (!thisChYkList.Any(x => x.Number == no))
                        {
                            ykCount++;
                        }
                    }
                    ykCount += thisChYkList.Count;

                    InChannelVm thisChVm = new InChannelVm
                    {
                        ChannelNo = channel.ChannelNo,
                        MaxCacheCount = channel.MaxCacheCount,
                        YkCount = ykCount,
                        DjCode = thisChDjCodeList.Count > 0 ? thisChDjCodeList.First() : string.Empty
                    };
                    channelVmList.Add(thisChVm);
                }

                return channelVmList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取获取入库烟道信息异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 获取公共通道烟框信息
        /// </summary>
        /// <returns></returns>
        private List<Ykjl> GetComPosYkList()
        {
            try
            {
                List<Ykjl> resultList = new List<Ykjl>();
                int[] comChannelYkList = SortDevice.Instance.ComChannelYkList();
                // Zero slots are skipped and numbers with no Ykjl record are dropped, so the
                // result follows array order.
                for (int i = 0; i < comChannelYkList.Length; i++)
                {
                    if (comChannelYkList[i] == 0)
                    {
                        continue;
                    }

                    Ykjl yk = DbManager.Ykjl.GetByNumber(comChannelYkList[i]);
                    if (yk != null)
                    {
                        resultList.Add(yk);
                    }
                }
                return resultList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取公共通道烟框信息集合异常，" + ex.Message);
            }
        }

        private InYkVm CreateInYkVm(D_Ykjl yk)
        {
            //烟框号生成规则
            int maxNumber = DbManager.Ykjl.GetMaxNumber();
            return new InYkVm
            {
                Id = YitIdHelper.NextId(),
                DjCode = yk.DjCode,
                DjName = yk.DjName,
                Rfid = yk.Rfid,
                Weight = float.Parse(yk.Weight),
                Number = ++maxNumber,
                IsGoBreakChannel = false,
                IsCreateInData = false,
                State = (int)YkjlState.Init,
                ChannelNo = 0
            };
        }
    }
}
