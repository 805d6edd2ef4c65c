/*
 * Exercises the history queries and two edit forms on a reset line where grade B1F holds flag 1.
 * The query tests insert received records, crates and one package, then check each HisQueryService
 * filter and the display text of the states. The form tests set controls by name, then either call
 * a form's private validation by reflection or hand an edited crate to the in-out device.
 */
using Com.ControlEx;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.View;
using MySqlConnector;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Quaderia.Tests
{
    public class ViewTests
    {
        private readonly HisQueryService _his = new HisQueryService();

        public ViewTests()
        {
            Line.Reset();
            Line.StartSort();
            Line.Grade("B1F", 1);
        }

        [Fact]
        public void Received_records_and_crate_records_are_filtered()
        {
            Line.Record("e1", "B1F", "25", "F01");
            Line.Record("e2", "C2F", "26", "F02");
            var quoted = Line.Record("e3", "B1F", "27", "F03");
            // The apostrophe in the name puts a quote character through the name filter, and state
            // 1 makes e3 the last record in the default order.
            Com.Common.SqlMdHelper.Create().ExecuteNonQuery("update st_dl_ykjl set custName=@custName, state=1 where id=@id",
                new MySqlParameter("@custName", "O'Brien"), new MySqlParameter("@id", quoted.Id));
            long batchId = IdHelper.BatchId;
            ComboBoxItem item = _his.GetOrderItems().Single();
            // Only one batch exists; it is listed as today's date with the suffix 1, and the batch
            // id is its value.
            Assert.Equal(($"{DateTime.Now:yyyyMMdd}-1", batchId.ToString()), (item.Text, item.Value));

            // State 0 first, newest first within a state.
            Assert.Equal(new[] { "e2", "e1", "e3" }, _his.GetD_YkjlVmList(new HisD_YkjlQueryVm()).Select(x => x.Rfid));
            Assert.Equal(new[] { "e3" }, _his.GetD_YkjlVmList(new HisD_YkjlQueryVm { BatchId = batchId, CustName = "O'Brien" }).Select(x => x.Rfid));
            // DjName C2 matches on part of the name, as DjCode C2 does for crates and B1 does for
            // packages below.
            Assert.Equal(new[] { "e2" }, _his.GetD_YkjlVmList(new HisD_YkjlQueryVm { CustCode = "F02", DjName = "C2" }).Select(x => x.Rfid));
            Assert.Empty(_his.GetD_YkjlVmList(new HisD_YkjlQueryVm { BatchId = batchId + 1 }));
            var row = _his.GetD_YkjlVmList(new HisD_YkjlQueryVm { DjCode = "C2F" }).Single();
            Assert.Equal((1, "初始", "F02"), (row.BatchCode, row.State, row.CustCode));

            Line.Crate(1, "B1F", 25, 1);
            Line.Crate(2, "C2F", 26, 2, state: 5);
            // Crates come newest first, so crate 2 leads.
            Assert.Equal(new[] { 2, 1 }, _his.GetYkjlList(new HisYkjlQueryVm()).Select(x => x.Number));
            HisYkjlVm crate = _his.GetYkjlList(new HisYkjlQueryVm { BatchId = batchId, ChannelNo = 2, DjCode = "C2" }).Single();
            Assert.Equal((2, "已退框", 26f), (crate.Number, crate.State, crate.Weight));
            Assert.Equal("已入库", _his.GetYkjlList(new HisYkjlQueryVm { YkNumber = 1 }).Single().State);
        }

        [Fact]
        public void Packages_and_their_details_are_filtered()
        {
            for (int i = 1; i <= 8; i++)
            {
                // Crates 1 to 4 go to channel 1 and crates 5 to 8 to channel 2; eight crates of 26
                // kg still make a single 200 kg package across both channels.
                Line.Crate(i, "B1F", 26, i <= 4 ? 1 : 2);
            }
            Line.Process(new InOrOutEvent());
            HisPackageVm mas = _his.GetPackageMasList(new HisPackageQueryVm { BatchId = IdHelper.BatchId, PackageNo = 1, DjCode = "B1" }).Single();
            Assert.Equal(200f, mas.Weight);
            Assert.Empty(_his.GetPackageMasList(new HisPackageQueryVm { PackageNo = 2 }));
            var dets = _his.GetPackageDetList(new HisPackageQueryVm { PackageNo = 1 });
            Assert.Equal(8, dets.Count);
            Assert.Equal(new[] { "包装" }, dets.Select(x => x.PkFlag).Distinct());
            HisPackageDetVm det = _his.GetPackageDetList(new HisPackageQueryVm { ChannelNo = 2, YkNumber = 6, State = 0 }).Single();
            Assert.Equal((6, 2, "初始"), (det.YkNumber, det.ChannelNo, det.State));
            // No detail row has state 1 because nothing has been sent out yet.
            Assert.Empty(_his.GetPackageDetList(new HisPackageQueryVm { State = 1 }));
        }

        /// <summary>
        /// Calls the form's private CheckData by reflection inside Line.CloseWarnings; GetMethod
        /// returns null if the method is renamed, and the call then fails.
        /// </summary>
        private static bool CheckData(Form form)
        {
            using (Line.CloseWarnings())
            {
                return (bool)form.GetType().GetMethod("CheckData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
        }

        /// <summary>
        /// Searches all nested containers by control name; Single fails unless exactly one control
        /// matches.
        /// </summary>
        private static void Set(Form form, string box, string text)
        {
            form.Controls.Find(box, true).Single().Text = text;
        }

        [Fact]
        public void The_grade_form_refuses_an_empty_box_a_bad_flag_and_a_flag_held_by_another_grade()
        {
            YyDj own = DbManager.YyDj.GetByDjCode("B1F");
            using (var form = new YyDjEditForm(EmOpType.Edit) { YyDj = own })
            using (var add = new YyDjEditForm(EmOpType.Add) { YyDj = new YyDj() })
            {
                // The edit form of B1F accepts its own flag 1, but the add form below is refused
                // that flag because B1F holds it, and it is accepted with flag 2.
                Assert.True(CheckData(form));
                Set(form, "txtDjName", "");
                Assert.False(CheckData(form));
                Set(form, "txtDjName", "上桔一");
                Set(form, "txtDjFlag", "1.5");
                Assert.False(CheckData(form));

                foreach (var (box, text) in new[] { ("txtDjCode", "C2F"), ("txtDjName", "中桔二"), ("txtDjFlag", "1"), ("txtPerWeight", "30") })
                {
                    Set(add, box, text);
                }
                Assert.False(CheckData(add));
                Set(add, "txtDjFlag", "2");
                Assert.True(CheckData(add));
            }
        }

        [Fact]
        public void A_crate_edit_reaches_the_database_through_the_in_out_thread()
        {
            Line.Crate(5, "B1F", 20, 1);
            Ykjl yk = DbManager.Ykjl.GetByNumber(5);
            using (var form = new YkjlEditForm { Ykjl = yk })
            {
                ((ComboBoxEx)form.Controls.Find("cbxState", true).Single()).SelectedIndex = 4;
                // The update goes through the in-out device, so the database is polled until the
                // new state shows.
                SortDevice.Instance.InOrOut.DoUpdateYk(form.Ykjl);
            }

            Line.WaitFor(() => DbManager.Ykjl.GetByNumber(5).State == 4);

            // A state picked before a record is given goes into the form's new record.
            using (var form = new YkjlEditForm())
            {
                ((ComboBoxEx)form.Controls.Find("cbxState", true).Single()).SelectedIndex = 2;
                Assert.Equal(2, form.Ykjl.State);
            }
        }
    }
}
