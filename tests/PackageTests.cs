/*
 * Drives the packaging step from end to end on a reset line. Crates are put into channels with
 * Line.Crate, and one InOrOutEvent run through Line.Process groups them into package header and
 * detail rows. The tests then read those rows, each grade's remain and the crate states back from
 * the database. The out step is driven by more events that carry the index of the crate taken
 * before, and its PLC writes are checked through Line.Plc.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Handler;
using Com.belrira.quaderia.Service;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Quaderia.Tests
{
    public class PackageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a reset line with
        /// sorting started and grade B1F set up; without Reset, rows from an earlier test would
        /// join the packages counted here.
        /// </summary>
        public PackageTests()
        {
            Line.Reset();
            Line.StartSort();
            Line.Grade("B1F", 1);
        }

        /// <summary>
        /// PLC words are ints and the weight is written as the bit pattern of a 32-bit float, so
        /// the word is reinterpreted, not converted: the int holding 18f's bits gives back 18f.
        /// </summary>
        private static float Real(int bits)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
        }

        [Fact]
        public void Crates_of_one_channel_past_a_package_weight_become_one_package_and_the_overflow_goes_to_the_remain()
        {
            // Eight crates of 26 kg weigh 208, which is 8 over one 200 kg package, so exactly one
            // package is expected.
            for (int i = 1; i <= 8; i++)
            {
                Line.Crate(i, "B1F", 26, 1);
            }

            Line.Process(new InOrOutEvent());

            PackageMas mas = Line.Rows<PackageMas>("select * from st_packagemas").Single();
            Assert.Equal((200f, 8, "B1F"), (mas.Weight, mas.YkCount, mas.DjCode));
            var dets = Line.Rows<PackageDet>("select * from st_packagedet order by ykIndex");
            Assert.Equal(Enumerable.Range(1, 8), dets.Select(x => x.YkIndex));
            Assert.All(dets, x => Assert.Equal((int)EmPkFlag.Ck, x.PkFlag));
            // The first crate gives its 8 kg over the package to the remain.
            Assert.Equal((8f, (int)EmOpWeightType.Decrease), (dets[0].OpWeight, dets[0].OpWeightType));
            Assert.Equal(8f, DbManager.YyRemain.GetByDjCode("B1F").Weight);
            var record = Line.Rows<YyRemainRecord>("select * from st_yyremainrecord").Single();
            Assert.Equal((8f, 1, dets[0].YkNumber), (record.OpWeight, record.OpType, record.YkNumber));
            Assert.Empty(DbManager.Ykjl.GetListByState(1));
            Assert.Equal(8, DbManager.Ykjl.GetListByState(3).Count);

            // A crate is never packed twice: put back in its channel it is refused.
            SqlMdHelper.Create().ExecuteNonQuery("update st_ykjl set state=1");
            Line.Process(new InOrOutEvent());
            Assert.Single(Line.Rows<PackageMas>("select * from st_packagemas"));
        }

        [Fact]
        public void The_plc_asks_for_each_crate_in_turn_until_all_are_out()
        {
            for (int i = 1; i <= 8; i++)
            {
                Line.Crate(i, "B1F", 26, 1);
            }
            Line.Process(new InOrOutEvent());
            var dets = Line.Rows<PackageDet>("select * from st_packagedet order by ykIndex");

            int last = 0;
            foreach (PackageDet det in dets)
            {
                // Each event carries the index of the crate taken before, 0 for the first, so the
                // PLC is asked for the crates in index order.
                Line.Process(new InOrOutEvent { IsCanWriteOut = true, ReceiveOutYkNumber = last });
                int twFlag = det.Sequence == 1 ? (int)TwFlag.Front : det.Sequence == 8 ? (int)TwFlag.Behind : (int)TwFlag.Middle;
                Assert.Equal(new[] { det.YkNumber, 1, twFlag, (int)EmPkFlag.Ck, 1, det.YkIndex }, Line.Plc("WriteOutYkData"));
                // The first crate is written at 26 − 8 = 18 kg because its overflow went to the
                // remain; the others are written at their full 26.
                Assert.Equal(det.Sequence == 1 ? 18f : 26f, Real(Line.Plc("WriteOutYkWeight")[0]));
                Assert.Equal(new[] { 1, 0, 0, 1 }, Line.Plc("WriteOutYkFinishFlag"));
                // Sending a crate sets its detail row to state 1 and its crate record to state 4
                // before the next event asks for the following crate.
                Assert.Equal(1, Line.Rows<PackageDet>("select * from st_packagedet where id=@id", new MySqlParameter("@id", det.Id)).Single().State);
                Assert.Equal(4, DbManager.Ykjl.GetByNumber(det.YkNumber).State);
                last = det.YkIndex;
            }
            Assert.Equal(200, ServiceManager.Device.CheckCanFinish().Code);
        }

        [Fact]
        public void Crates_short_of_a_package_take_the_remain_share_in_even_parts()
        {
            // Package 200, cap 30: crates 40, 50, 45 and 35 count 120, so 80 comes from the remain in three parts.
            SqlMdHelper.Create().ExecuteTransaction(new List<string> {
                DbManager.YyRemain.GetAddSql(new YyRemain { Id = 78, BatchId = IdHelper.BatchId, DjCode = "B1F", Weight = 60, UpdateTime = DateTime.Now.ToString() }) });
            int number = 1;
            foreach (float weight in new[] { 40f, 50, 45, 35 })
            {
                Line.Crate(number++, "B1F", weight, 1);
            }
            Line.Process(new InOrOutEvent());
            var parts = Line.Rows<PackageDet>("select * from st_packagedet where channelNo=9 order by sequence");
            Assert.Equal(new[] { 27f, 27, 26 }, parts.Select(x => x.OpWeight));
            Assert.Equal(30f, DbManager.YyRemain.GetById(78).Weight);
        }

        [Fact]
        public void Remain_top_up_emptying_and_final_weight_rules()
        {
            // A remain above a package plus the minimum becomes a package of top-up crates on the insert channel.
            SqlMdHelper.Create().ExecuteTransaction(new List<string> {
                DbManager.YyRemain.GetAddSql(new YyRemain { Id = 77, BatchId = IdHelper.BatchId, DjCode = "B1F", Weight = 250, UpdateTime = DateTime.Now.ToString() }) });
            Line.Crate(1, "B1F", 20, 1);
            Line.Process(new InOrOutEvent());
            PackageMas mas = Line.Rows<PackageMas>("select * from st_packagemas").Single();
            var dets = Line.Rows<PackageDet>("select * from st_packagedet where masId=@masId order by sequence", new MySqlParameter("@masId", mas.Id));
            Assert.Equal(200f, mas.Weight);
            Assert.All(dets, x => Assert.Equal((9, (int)EmOpWeightType.Plus, 0f), (x.ChannelNo, x.OpWeightType, x.YkWeight)));
            // The 200 kg package is split into six parts of 29 and a last part of 26: 6 × 29 = 174
            // and 200 − 174 = 26, and the remain drops by 200, from 250 to 50.
            Assert.Equal(new[] { 29f, 29, 29, 29, 29, 29, 26 }, dets.Select(x => x.OpWeight));
            Assert.Equal(50f, DbManager.YyRemain.GetById(77).Weight);
            Assert.Equal(7, Line.Rows<YyRemainRecord>("select * from st_yyremainrecord where opType=2").Count);
            Assert.Equal(7, Line.Rows<Ykjl>("select * from st_ykjl where channelNo=9 and state=3").Count);

            // A disabled grade whose crates cannot fill a package with the remain is emptied; so is a crate waiting to be emptied.
            Line.Grade("X3F", 3, state: 1);
            Line.Crate(20, "X3F", 30, 3);
            Line.Crate(21, "X3F", 31, 3);
            Line.Crate(22, "B1F", 15, 2, state: 2);
            Line.Process(new InOrOutEvent());
            var emptied = Line.Rows<PackageDet>("select * from st_packagedet where pkFlag=1 order by ykNumber");
            Assert.Equal(new[] { (20, 1, 0), (21, 2, 0), (22, 1, 0) }, emptied.Select(x => (x.YkNumber, x.Sequence, x.State)));
            Assert.Equal(61f, Line.Rows<PackageMas>("select * from st_packagemas where id=@id", new MySqlParameter("@id", emptied[0].MasId)).Single().Weight);
            Assert.Equal(3, DbManager.Ykjl.GetByNumber(22).State);

            // The weight written to the PLC is cut, not rounded, to two decimals.
            SqlMdHelper.Create().ExecuteNonQuery("update st_packagedet set ykWeight=20.129, opWeight=0, opWeightType=0 where ykNumber=20");
            // The argument is the index of the crate sent before, as ReceiveOutYkNumber is in the
            // turn-by-turn test, so YkIndex − 1 selects crate 20.
            OutPackageYkVm vm = new OutPackageRepo().GetNeedOutPackageYk(emptied[0].YkIndex - 1);
            Assert.Equal(20.12f, vm.YkFinallyWeight);
        }
    }
}
