/*
 * Drives the batch life cycle through DeviceService against the database and the simulated PLC. It
 * covers starting a sort, the checks that must pass before finishing, and archiving into the his_
 * tables. It also covers device start and stop through the poll, and the parameter dialog. Each
 * test begins from Line.Reset, builds its state with Line's helpers or direct SQL, and asserts on
 * rows read back with Line.Rows and on PLC items read with Line.Plc.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Com.belrira.quaderia.View;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quaderia.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// The same DeviceService object that Line.StartSort calls, so batches started either way
        /// are the same.
        /// </summary>
        private readonly DeviceService _device = ServiceManager.Device;

        public BatchTests()
        {
            // xUnit builds a new instance per test, so this reset runs before every test; parallel
            // runs are off, so tests never share the database at the same moment.
            Line.Reset();
        }

        [Fact]
        public void Starting_a_batch_removes_the_older_batches_and_their_rows()
        {
            Line.StartSort();
            // Keeps the first batch's id, to prove that the second StartSort makes a new batch
            // instead of reusing this one.
            long old = IdHelper.BatchId;
            Line.Record("e1", "B1F", "25");
            Line.Crate(1, "B1F", 25, 1);
            _device.EndSort();
            // Zeroed by hand, so the later check that it reads 1 can only come from the second
            // StartSort.
            Line.Plc("ClearDevice")[0] = 0;

            Line.StartSort();

            // Single fails if the older batch survived; the tuple also pins BatchCode to 2 after
            // one earlier batch, and the order date to today as yyyyMMdd.
            Batch batch = DbManager.Batch.GetByList().Single();
            Assert.Equal((IdHelper.BatchId, 2, (int)EmBatchState.正在收, DateTime.Now.ToString("yyyyMMdd")), (batch.Id, batch.BatchCode, batch.State, batch.OrderDate));
            Assert.NotEqual(old, batch.Id);
            Assert.Empty(Line.Rows<Ykjl>("select id from st_ykjl"));
            Assert.Empty(Line.Rows<D_Ykjl>("select id from st_dl_ykjl"));
            Assert.Equal(1, Line.Plc("ClearDevice")[0]);
            Assert.True(SortDevice.Instance.IsStartSort);
        }

        [Fact]
        public void Finishing_is_refused_while_crates_wait_and_then_keeps_the_newest_history()
        {
            Line.StartSort();
            Line.Record("e1", "B1F", "25");
            // Each finish check names one blocker; the update after each call clears that blocker,
            // and the next call reports the following one, until Code 200.
            Assert.Equal("接口烟框表中还有未处理的烟框数据", _device.CheckCanFinish().Msg);
            SqlMdHelper.Create().ExecuteNonQuery("update st_dl_ykjl set state=1");
            // A package row of the current batch in state 0 is the second blocker; setting its
            // state to 1 clears it.
            SqlMdHelper.Create().ExecuteNonQuery("insert into st_packagedet(id,batchId,ykNumber,state) values(1,@batchId,1,0)", new MySqlParameter("@batchId", IdHelper.BatchId));
            Assert.Equal("还有未出库的包装烟框", _device.CheckCanFinish().Msg);
            SqlMdHelper.Create().ExecuteNonQuery("update st_packagedet set state=1");
            // A crate in state 1 blocks finishing until the update moves it to state 4.
            Line.Crate(1, "B1F", 25, 1);
            Assert.Equal("烟道中还有未出库的烟框", _device.CheckCanFinish().Msg);
            SqlMdHelper.Create().ExecuteNonQuery("update st_ykjl set state=4");
            Assert.Equal(200, _device.CheckCanFinish().Code);

            // Two older batches are in the history; with hisDataCount 1 the newer of them stays beside this one.
            SqlMdHelper.Create().ExecuteTransaction(new List<string> {
                "insert into his_batch(id,orderDate,batchCode,state) values(5,'20200101',1,2),(6,'20210101',1,2)",
                "insert into his_ykjl(id,batchId,number) values(5,5,7),(6,6,8)" });
            Param p = DbManager.Param.Get();
            p.HisDataCount = 1;
            DbManager.Param.Update(p);

            // EndSort archives the current batch and its rows into the his_ tables; afterwards
            // Batch.GetByList still yields exactly this batch, now finished.
            Assert.Equal(200, _device.EndSort().Code);

            Batch batch = DbManager.Batch.GetByList().Single();
            Assert.Equal((int)EmBatchState.收购完成, batch.State);
            Assert.False(string.IsNullOrEmpty(batch.EndTime));
            Assert.False(SortDevice.Instance.IsStartSort);
            // Ordered by id; the generated batch id sorts after 6, so batch 5 is gone and only
            // batch 6 and the current batch remain.
            Assert.Equal(new[] { 6, batch.Id }, Line.Rows<Batch>("select id from his_batch order by id").Select(x => x.Id));
            // Number 8 belonged to batch 6 and number 1 is the crate added above, so batch 5's
            // crate with number 7 was dropped with its batch.
            Assert.Equal(new[] { 1, 8 }, Line.Rows<Ykjl>("select number from his_ykjl order by number").Select(x => x.Number));
            Assert.Single(Line.Rows<D_Ykjl>("select id from his_dl_ykjl"));
            Assert.Single(Line.Rows<PackageDet>("select id from his_packagedet"));
            Assert.Equal(1, Line.Plc("ClearYk")[0]);
        }

        [Fact]
        public void Device_start_goes_to_the_plc_and_back_through_the_poll()
        {
            SortDevice sort = SortDevice.Instance;
            // With polling on, IsStartDevice follows the start and the stop only once the poll
            // reads the PLC back, so each step waits rather than asserting at once.
            sort.IsCanQuery = true;
            _device.StartDevice();
            Line.WaitFor(() => sort.IsStartDevice);
            _device.StopDevice();
            Line.WaitFor(() => !sort.IsStartDevice);
        }

        [Fact]
        public void The_parameter_dialog_refuses_an_empty_box_or_a_wrong_number_and_its_values_are_stored()
        {
            // As MainForm uses it: ShowDialog, and on OK Update with form.Param.
            var warnings = new List<string>();
            bool refused = false;
            // The form gets the stored Param, and after OK the test saves form.Param, the same
            // steps as the caller of the dialog.
            using (var form = new ParamEditForm { Param = DbManager.Param.Get() })
            using (Line.CloseWarnings(warnings))
            {
                Control Find(string name) => form.Controls.Find(name, true).Single();
                // All clicks run in Shown, inside the modal loop that ShowDialog starts; the
                // CloseWarnings timer closes each warning box, so the click that raised it
                // returns.
                form.Shown += (s, e) =>
                {
                    Find("txtPerGetWeight").Text = "";
                    ((Button)Find("btnOK")).PerformClick();
                    // A refused OK leaves the form visible without an OK result; refused is and-ed
                    // over both bad inputs, so it stays true only if both clicks are refused.
                    refused = form.Visible && form.DialogResult != DialogResult.OK;
                    Find("txtPerGetWeight").Text = "2.5";
                    // 2.5 fills the empty box; 12.5 is not a whole number, and the second click
                    // must refuse it.
                    Find("txtPerKuanMaxWeight").Text = "12.5";
                    ((Button)Find("btnOK")).PerformClick();
                    refused &= form.Visible && form.DialogResult != DialogResult.OK;
                    // All values are valid from here on, so this click closes the dialog and
                    // ShowDialog returns OK.
                    Find("txtPerKuanMaxWeight").Text = "5";
                    Find("txtPerPackageWeight").Text = "150.5";
                    ((ComboBox)Find("cbxUseRfid")).SelectedIndex = 1;
                    ((ComboBox)Find("cbxGoBack")).SelectedIndex = 1;
                    ((Button)Find("btnOK")).PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                DbManager.Param.Update(form.Param);
            }

            Assert.True(refused);
            // Holds the warning texts in the order the boxes appeared, one per refused click.
            Assert.Equal(new[] { "每次减重重量不能为空", "RFID重复间隔只能输入整数" }, warnings);
            Param p = DbManager.Param.Get();
            // The float fields are compared exactly; 150.5 and 2.5 are exact in binary, so no
            // tolerance is needed.
            Assert.Equal((150.5f, 2.5f, 1, 1), (p.PerPackageWeight, p.PerGetWeight, p.UseRfid, p.GoBackFlag));
        }
    }
}
