/*
 * Turns Ykjl records into outbound package data and writes it to the database. GetYyGradeVmList
 * loads Ykjl rows in the Out state, groups them by grade code and then by channel, and attaches
 * each grade's basket weight limit and remaining-weight state. GetInsertOutPackage builds a
 * package for the insert channel, and AddPackageData drains a queue of built packages into master,
 * detail, remain and remain-record rows that are run as one statement list. AddPkPackageData
 * writes emptied (Pk) Ykjl rows as packages the same way. Package numbers and YkIndex values are
 * read once from the database maxima in each call and then incremented in memory.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// One package being assembled for a grade. Weight, MinWeightYk and MaxWeightYk are recomputed
    /// from DetList on every read, so they always reflect the list's current contents.
    /// </summary>
    public class OutPackageVm
    {
        /// <summary>
        /// 等级代码
        /// </summary>
        public string DjCode { get; set; }
        /// <summary>
        /// May be null; each computed property below treats null as having no items.
        /// </summary>
        public List<OutPackageDetVm> DetList { get; set; }

        /// <summary>
        /// 已装包的总重量
        /// </summary>
        public float Weight
        {
            get
            {
                // A null list gives 0, and an empty list also sums to 0, so both cases read as an
                // empty package.
                if (DetList == null) { return 0f; }
                return DetList.Sum(x => x.FinallyWeight);
            }
        }
        /// <summary>
        /// 最小重量的原料(检测车重判断烟叶类包装的参数)
        /// </summary>
        public OutPackageDetVm MinWeightYk
        {
            get
            {
                if (DetList == null || DetList.Count == 0)
                {
                    return null;
                }
                // OrderBy is a stable sort, so on equal YkWeight the earliest-added item is
                // returned. The whole list is sorted on each access.
                return DetList.OrderBy(x => x.YkWeight).First();
            }
        }
        /// <summary>
        /// 最大重量的原料（检测车重判断烟叶类包装的参数）
        /// </summary>
        public OutPackageDetVm MaxWeightYk
        {
            get
            {
                if (DetList == null || DetList.Count == 0)
                {
                    return null;
                }
                // Same approach in descending order; ties again return the earliest-added item.
                return DetList.OrderByDescending(x => x.YkWeight).First();
            }
        }
    }

    /// <summary>
    /// One item in a package: a measured YkWeight plus an optional adjustment OpWeight whose
    /// direction is set by OpWeightType.
    /// </summary>
    public class OutPackageDetVm
    {
        /// <summary>
        /// For insert-channel items this is a fresh Yitter id, and AddPackageData uses it as the Id
        /// of the new Ykjl row.
        /// </summary>
        public long YkId { get; set; }
        public int ChannelNo { get; set; }
        public int YkNumber { get; set; }
        public float YkWeight { get; set; }
        /// <summary>
        /// 操作重量
        /// </summary>
        public float OpWeight { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public EmOpWeightType OpWeightType { get; set; }

        /// <summary>
        /// 最终重量
        /// </summary>
        public float FinallyWeight
        {
            get
            {
                // Example: YkWeight 10 and OpWeight 1.5 give 11.5 for Plus and 8.5 for Decrease.
                // Any other type, such as None, ignores OpWeight and returns 10.
                if (OpWeightType == EmOpWeightType.Plus)
                {
                    return YkWeight + OpWeight;
                }
                else if (OpWeightType == EmOpWeightType.Decrease)
                {
                    return YkWeight - OpWeight;
                }
                return YkWeight;
            }
        }
    }
    /// <summary>
    /// Holds no state of its own; every method reads from DbManager, IdHelper or
    /// SortDevice.Instance.
    /// </summary>
    public class OutRepo
    {
        /// 获取等级的包装中转站信息
        public List<OutYyGradeVm> GetYyGradeVmList()
        {
            try
            {
                // Rows on the break channel are dropped. With nothing left, the method returns
                // null rather than an empty list, so callers must check for null.
                List<Ykjl> ykjlList = DbManager.Ykjl.GetListByState((int)EmYkState.Out);
                ykjlList = ykjlList.Where(x => x.ChannelNo != SortDevice.Instance.BreakChannelNo).ToList();
                if (ykjlList.Count == 0)
                {
                    return null;
                }

                // Produces a three-level structure: grade code, then channel, then a queue of
                // items.
                List<OutYyGradeVm> list = ykjlList.GroupBy(x => x.DjCode)
                    .Select(g =>
                    {
                        OutYyGradeVm vm = new OutYyGradeVm()
                        {
                            DjCode = g.Key
                        };
                        // Each channel's queue is filled in ascending Ykjl Id order, so dequeuing
                        // yields the lowest Id first.
                        vm.ChannelList = g.GroupBy(y => y.ChannelNo).Select(cg =>
                        {
                            OutChannelVm cvm = new OutChannelVm()
                            {
                                ChannelNo = cg.Key,
                                YkQueue = new Queue<OutYkVm>(cg.Count()),
                            };
                            // MaxCacheCount comes from the channel configuration map keyed by
                            // channel number.
                            Channel channel = DbManager.Channel.Map[cvm.ChannelNo];
                            cvm.MaxCacheCount = channel.MaxCacheCount;
                            foreach (Ykjl yk in cg.OrderBy(x => x.Id))
                            {
                                cvm.YkQueue.Enqueue(
                                    new OutYkVm()
                                    {
                                        YkjlId = yk.Id,
                                        ChannelNo = yk.ChannelNo,
                                        YkNumber = yk.Number,
                                        Weight = yk.Weight
                                    }
                                );
                            }
                            return cvm;
                        }).ToList();

                        YyDj yyDj = DbManager.YyDj.GetByDjCode(vm.DjCode);
                        // A grade with no YyDj row falls back to a 15f per-basket limit.
                        vm.PerKuangMaxWeight = (yyDj == null) ? 15f : yyDj.PerWeight;

                        YyRemain yyRemain = DbManager.YyRemain.GetByDjCode(vm.DjCode);
                        // With no stored remain row, a new Yitter id is generated and both weights
                        // start at 0. AddPackageData later finds no row with that Id and therefore
                        // inserts one instead of updating.
                        if (yyRemain == null)
                        {
                            vm.YyRemain = new OutYyRemainVm()
                            {
                                Id = YitIdHelper.NextId(),
                                Weight = 0f,
                                LastWeight = 0f,
                            };
                        }
                        else
                        {
                            // LastWeight starts equal to Weight, a snapshot of the stored value
                            // taken at load time.
                            vm.YyRemain = new OutYyRemainVm()
                            {
                                Id = yyRemain.Id,
                                Weight = yyRemain.Weight,
                                LastWeight = yyRemain.Weight,
                            };
                        }
                        return vm;
                    }).ToList();

                return list;
            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the new exception; the inner exception's
                // type and stack trace are not attached.
                throw new Exception($"获取多烟道的烟叶等级信息异常，{ex.Message}");
            }
        }
        /// <summary>
        /// Nothing is written to the database here. Each weight becomes an insert-channel item with
        /// YkWeight 0 and a Plus adjustment, so its FinallyWeight equals that weight. Numbers
        /// continue from the current maximum: with max 120 and weights [3, 4], the items get 121
        /// and 122.
        /// </summary>
        public OutPackageVm GetInsertOutPackage(string djCode, List<float> ykWeightList)
        {
            OutPackageVm vm = new OutPackageVm()
            {
                DjCode = djCode,
                DetList = new List<OutPackageDetVm>()
            };
            int ykNumber = DbManager.Ykjl.GetMaxNumber();
            foreach (float weight in ykWeightList)
            {
                OutPackageDetVm detVm = new OutPackageDetVm()
                {
                    YkId = YitIdHelper.NextId(),
                    ChannelNo = SortDevice.Instance.InsertChannelNo,
                    YkNumber = ++ykNumber,
                    YkWeight = 0f,
                    OpWeight = weight,
                    OpWeightType = EmOpWeightType.Plus,
                };
                vm.DetList.Add(detVm);
            }
            return vm;
        }

        /// <summary>
        /// 添加包装中转站过程数据（后关数据）
        /// </summary>
        public void AddPackageData(List<OutYyGradeVm> gradeVmList, Queue<OutPackageVm> packageQueue)
        {
            try
            {
                // An empty queue returns before any remain changes in gradeVmList are collected,
                // so those changes are not saved in that case.
                if (packageQueue.Count == 0)
                {
                    return;
                }

                List<PackageMas> masList = new List<PackageMas>(packageQueue.Count);
                List<PackageDet> detList = new List<PackageDet>();
                // Read once and pre-incremented for each package. For example, max 50 with three
                // queued packages gives 51, 52 and 53.
                int packageNo = DbManager.PackageMas.GetMaxPackageNo();
                List<YyRemain> yyRemainList = new List<YyRemain>(gradeVmList.Count);

                List<YyRemainRecord> yyRemainRecordList = new List<YyRemainRecord>();

                List<Ykjl> insertYkList = new List<Ykjl>();
                foreach (OutYyGradeVm vm in gradeVmList)
                {
                    // Only grades whose remain state changed get a row, and the weight is taken
                    // from RemainWeight rounded to 2 decimals.
                    if (vm.YyRemain.IsHappenChange)//是否有剩余烟叶的数据改变？
                    {
                        yyRemainList.Add(new YyRemain()
                        {
                            Id = vm.YyRemain.Id,
                            BatchId = IdHelper.BatchId,
                            DjCode = vm.DjCode,
                            Weight = (float)Math.Round(vm.RemainWeight, 2),
                            UpdateTime = DateTime.Now.ToString()
                        });
                    }
                }
                // YkIndex keeps counting across every package in this call, while Sequence
                // restarts for each package.
                int ykIndex = DbManager.PackageDet.GetMaxYkIndex();
                while (packageQueue.Count > 0)
                {
                    // Dequeuing empties the caller's queue while rows are built, before the
                    // statements run.
                    OutPackageVm vm = packageQueue.Dequeue();
                    PackageMas mas = new PackageMas()
                    {
                        Id = YitIdHelper.NextId(),
                        BatchId = IdHelper.BatchId,
                        PackageNo = ++packageNo,
                        DjCode = vm.DjCode,
                        Weight = (float)Math.Round(vm.Weight, 2),
                        YkCount = vm.DetList.Count,
                        CreateTime = DateTime.Now.ToString()
                    };
                    masList.Add(mas);
                    int sequence = 0;
                    // Every detail written by this method is flagged Ck, whereas AddPkPackageData
                    // flags its details Pk.
                    int pkFlag = (int)EmPkFlag.Ck;
                    foreach (OutPackageDetVm detVm in vm.DetList)
                    {
                        //补烟，要新增烟叶记录
                        if (detVm.ChannelNo == IdHelper.InsertChannelNo)
                        {
                            insertYkList.Add(new Ykjl()
                            {
                                Id = detVm.YkId,
                                DjCode = mas.DjCode,
                                Number = detVm.YkNumber,
                                ChannelNo = detVm.ChannelNo,
                                Rfid = "1234567",
                                BatchId = IdHelper.BatchId,
                                Weight = (float)Math.Round(detVm.YkWeight, 2),
                                State = (int)EmYkState.PackageDone,
                                InTime = DateTime.Now.ToString()
                            });
                        }



                        detList.Add(new PackageDet()
                        {
                            Id = YitIdHelper.NextId(),
                            BatchId = mas.BatchId,
                            MasId = mas.Id,
                            YkIndex = ++ykIndex,
                            PackageNo = mas.PackageNo,
                            PkFlag = pkFlag,
                            Sequence = ++sequence,
                            DjCode = mas.DjCode,
                            ChannelNo = detVm.ChannelNo,
                            YkjlId = detVm.YkId,
                            YkNumber = detVm.YkNumber,
                            YkWeight = (float)Math.Round(detVm.YkWeight, 2),
                            OpWeight = (float)Math.Round(detVm.OpWeight, 2),
                            OpWeightType = (int)detVm.OpWeightType,
                            State = (int)EmPackageDetState.Fresh
                        });

                        // A remain record is written for each item with an adjustment. Plus maps
                        // to OpType 2, and every other non-None type maps to 1.
                        if (detVm.OpWeightType != EmOpWeightType.None)
                        {
                            int opType = detVm.OpWeightType == EmOpWeightType.Plus ? 2 : 1;
                            YyRemainRecord record = new YyRemainRecord()
                            {
                                Id = YitIdHelper.NextId(),
                                BatchId = mas.BatchId,
                                DjCode = mas.DjCode,
                                PackageMasId = mas.Id,
                                PackageNo = mas.PackageNo,
                                YkjlId = detVm.YkId,
                                YkNumber = detVm.YkNumber,
                                OpWeight = (float)Math.Round(detVm.OpWeight, 2),
                                CreateTime = DateTime.Now.ToString(),
                                OpType = opType
                            };
                            yyRemainRecordList.Add(record);
                        }
                    }
                }


                // Statement order: new Ykjl inserts, package masters, details and remain records,
                // then remain inserts or updates, then a Ykjl update for each detail. This way the
                // inserted Ykjl rows exist before their own update statements.
                List<string> sqlList = new List<string>();

                if (insertYkList.Count > 0)
                {
                    foreach (Ykjl yk in insertYkList)
                    {
                        sqlList.Add(DbManager.Ykjl.GetAddSql(yk));
                    }
                }

                sqlList.Add(DbManager.PackageMas.GetAddSql(masList));
                sqlList.Add(DbManager.PackageDet.GetAddSql(detList));
                sqlList.Add(DbManager.YyRemainRecord.GetAddSql(yyRemainRecordList));

                foreach (YyRemain remain in yyRemainList)
                {
                    // Each remain's Id is looked up in the database to choose between insert and
                    // update, with one query per changed grade.
                    if (DbManager.YyRemain.GetById(remain.Id) == null)
                    {
                        sqlList.Add(DbManager.YyRemain.GetAddSql(remain));
                    }
                    else
                    {
                        sqlList.Add(DbManager.YyRemain.GetUpdateSql(remain));
                    }
                }
                foreach (PackageDet det in detList)
                {
                    // Every detail's Ykjl gets this update, including rows inserted earlier in the
                    // same list.
                    sqlList.Add(DbManager.Ykjl.GetUpdateCreatePackageSql(det.YkjlId));
                }
                //数据库事物
                SqlMdHelper.Create("").ExecuteTransaction(sqlList, Array.Empty<IDataParameter>());
            }
            catch (Exception ex)
            {
                throw new Exception($"获取添加出库包装数据异常，{ex.Message}");
            }
        }
        /// <summary>
        /// 逐个添加排空的包装数据
        /// </summary>
        public void AddPkPackageData(List<Ykjl> ykList)
        {
            // Each record becomes its own one-item package with a separate maximum lookup and a
            // separate ExecuteTransaction. If a later record fails, packages already written for
            // earlier records remain.
            foreach (Ykjl yk in ykList)
            {
                AddPkPackageData(yk.DjCode, yk.Weight, new List<Ykjl>() { yk });
            }
        }
        /// <summary>
        /// 添加排空的包装数据
        /// </summary>
        public void AddPkPackageData(string djCode, float totalWeight, List<Ykjl> ykList)
        {
            try
            {
                int packageNo = DbManager.PackageMas.GetMaxPackageNo();
                PackageMas mas = new PackageMas()
                {
                    Id = YitIdHelper.NextId(),
                    BatchId = IdHelper.BatchId,
                    DjCode = djCode,
                    PackageNo = ++packageNo,
                    Weight = totalWeight,
                    YkCount = ykList.Count,
                    CreateTime = DateTime.Now.ToString()
                };
                List<PackageDet> detList = new List<PackageDet>(ykList.Count);
                int ykIndex = DbManager.PackageDet.GetMaxYkIndex();
                // Starts at 1 with post-increment, which gives the same 1-based numbering as the
                // pre-increment from 0 in AddPackageData.
                int sequence = 1;
                foreach (Ykjl yk in ykList)
                {
                    detList.Add(new PackageDet()
                    {
                        Id = YitIdHelper.NextId(),
                        BatchId = IdHelper.BatchId,
                        YkIndex = ++ykIndex,
                        MasId = mas.Id,
                        PackageNo = mas.PackageNo,
                        YkjlId = yk.Id,
                        DjCode = yk.DjCode,
                        YkNumber = yk.Number,
                        ChannelNo = yk.ChannelNo,
                        YkWeight = yk.Weight,
                        PkFlag = (int)EmPkFlag.Pk,
                        Sequence = sequence++,
                        OpWeight = 0f,
                        OpWeightType = (int)EmOpWeightType.None,
                        State = (int)EmPackageDetState.Fresh
                    });
                }
                List<string> sqlList = new List<string>();
                sqlList.Add(DbManager.PackageMas.GetAddSql(new List<PackageMas>() { mas }));
                sqlList.Add(DbManager.PackageDet.GetAddSql(detList));
                foreach (PackageDet det in detList)
                {
                    sqlList.Add(DbManager.Ykjl.GetUpdateCreatePackageSql(det.YkjlId));
                }
                SqlMdHelper.Create("").ExecuteTransaction(sqlList, Array.Empty<IDataParameter>());
            }
            catch (Exception ex)
            {
                throw new Exception($"获取添加出库排空数据异常，{ex.Message}");
            }
        }
    }

    /// <summary>
    /// 出口道的烟叶类
    /// </summary>
    public class OutYkVm
    {
        /// <summary>
        /// Id of the Ykjl row that GetYyGradeVmList copied this queue item from.
        /// </summary>
        public long YkjlId { get; set; }
        /// <summary>
        /// 通道
        /// </summary>
        public int ChannelNo { get; set; }
        /// <summary>
        /// 烟叶序号
        /// </summary>
        public int YkNumber { get; set; }
        /// <summary>
        /// 烟叶重量
        /// </summary>
        public float Weight { get; set; }
    }
}
