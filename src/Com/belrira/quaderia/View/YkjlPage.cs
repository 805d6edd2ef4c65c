/*
 * Lists records in one read-only grid, filtered by batch, number, DjCode and channel, through
 * HisQueryService. An edit button on each row reloads that record from DbManager.Ykjl by its
 * number and opens it in a modal YkjlEditForm. When the user confirms, the edited record goes to
 * SortDevice.Instance.InOrOut.DoUpdateYk rather than being written here, and the grid is queried
 * again. Unlike the package page, this page has no state filter.
 */
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.ControlEx;
using System;
using System.Windows.Forms;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 烟框记录
    /// </summary>
    public partial class YkjlPage : BaseForm
    {
        private readonly HisQueryService _service = new HisQueryService();

        public YkjlPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because that is where dgv is created.
            InitColumns();
        }

        private void InitColumns()
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OrderDate", HeaderText = "收购日期", Width = 110 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "BatchCode", HeaderText = "批次号", Width = 80 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Rfid", HeaderText = "RFID", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Number", HeaderText = "框号", Width = 80 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjCode", HeaderText = "等级", Width = 100 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Weight", HeaderText = "重量", Width = 90, Format = "0.00" }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "ChannelNo", HeaderText = "烟道", Width = 70 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "InTime", HeaderText = "入库时间", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "CreatePackageTime", HeaderText = "生成包装时间", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OutTime", HeaderText = "出库时间", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "State", HeaderText = "状态", Width = 100 }));
            // The click handler finds this column by its Name "btnEdit", so CreateButtonColumn has
            // to give it that Name. Renaming either side turns off editing.
            dgv.Columns.Add(CreateButtonColumn(new DataGridColumn { DataPropertyName = "btnEdit", HeaderText = "编辑", Width = 80 }));
        }

        private void YkjlPage_Load(object sender, EventArgs e)
        {
            // The batch box is filled before the first query, because GetBatchId reads it.
            InitBatchCbx(cbxBatch);
            QueryData();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        private void QueryData()
        {
            var query = new HisYkjlQueryVm();
            query.BatchId = GetBatchId(cbxBatch);
            int? number, channelNo;
            // With short-circuit evaluation the channel box is checked only when the number box
            // passes, and a failure returns before the service is called.
            if (!TryGetInt(txtNumber, "框号", out number) || !TryGetInt(txtChannelNo, "烟道", out channelNo))
            {
                return;
            }
            query.YkNumber = number;
            query.ChannelNo = channelNo;
            query.DjCode = txtDjCode.Text.Trim();

            try
            {
                dgv.DataSource = _service.GetYkjlList(query);
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询烟框记录异常，" + ex.Message, false);
            }
        }

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex below zero means the header row was clicked. The column check ignores
            // clicks on content in every other column.
            if (e.RowIndex < 0 || dgv.Columns[e.ColumnIndex].Name != "btnEdit")
            {
                return;
            }
            // The cast assumes QueryData bound a list of HisYkjlVm.
            var vm = (HisYkjlVm)dgv.Rows[e.RowIndex].DataBoundItem;
            try
            {
                // The record is read again by its number rather than taken from the grid row, so
                // the form edits what is stored now and not the projected view model.
                var ykjl = DbManager.Ykjl.GetByNumber(vm.Number);
                if (ykjl == null)
                {
                    // This return also skips the requery at the end.
                    ShowWarningDialog($"框号[{vm.Number}]的烟框记录不存在", false);
                    return;
                }
                using (var form = new YkjlEditForm())
                {
                    form.Ykjl = ykjl;
                    // Cancel or closing the form returns here, skipping both the update and the
                    // requery.
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // 由出入库线程在收购中保存修改
                    SortDevice.Instance.InOrOut.DoUpdateYk(form.Ykjl);
                }
            }
            catch (Exception ex)
            {
                ShowErrorDialog("编辑烟框记录异常，" + ex.Message, false);
            }
            // The requery runs after a confirmed edit and also after an error dialog.
            QueryData();
        }
    }
}
