/*
 * Shows a read-only grid of records queried through HisQueryService, filtered by a batch chosen in
 * a combo box and by four trimmed text fields. The constructor builds fixed columns, the Load
 * event fills the batch combo and runs a first query, and the query button reruns it with the
 * current filters.
 */
using Com.ControlEx;
using System;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 接口数据
    /// </summary>
    public partial class D_YkjlPage : BaseForm
    {
        private readonly HisQueryService _service = new HisQueryService();

        public D_YkjlPage()
        {
            InitializeComponent();
            InitColumns();
        }

        private void InitColumns()
        {
            // Automatic columns are off, so only the columns added below appear, each bound by its
            // DataPropertyName to a property of the row objects the service returns.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OrderDate", HeaderText = "收购日期", Width = 110 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "BatchCode", HeaderText = "批次号", Width = 80 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Rfid", HeaderText = "RFID", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "CustCode", HeaderText = "客户编码", Width = 120 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "CustName", HeaderText = "客户名称", Width = 150 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjCode", HeaderText = "等级代码", Width = 100 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjName", HeaderText = "等级名称", Width = 120 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Weight", HeaderText = "重量", Width = 90 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Export", HeaderText = "出口", Width = 90 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "CreateTime", HeaderText = "接收时间", Width = 160 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "State", HeaderText = "状态", Width = 90 }));
        }

        private void D_YkjlPage_Load(object sender, EventArgs e)
        {
            // The combo is filled before the first query because QueryData reads the batch id from
            // it.
            InitBatchCbx(cbxBatch);
            QueryData();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        private void QueryData()
        {
            // Trim turns a field that holds only spaces into an empty string.
            var query = new HisD_YkjlQueryVm()
            {
                CustCode = txtCustCode.Text.Trim(),
                CustName = txtCustName.Text.Trim(),
                DjCode = txtDjCode.Text.Trim(),
                DjName = txtDjName.Text.Trim()
            };
            query.BatchId = GetBatchId(cbxBatch);

            try
            {
                // If the query throws, the error is shown and the grid keeps the rows it already
                // had.
                dgv.DataSource = _service.GetD_YkjlVmList(query);
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询接口数据异常，" + ex.Message, false);
            }
        }
    }
}
