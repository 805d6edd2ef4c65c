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
            InitCbx();
            QueryData();
        }

        /// <summary>
        /// 批次下拉框，第一项“全部”表示不按批次过滤
        /// </summary>
        private void InitCbx()
        {
            cbxBatch.AddItem(new ComboBoxItem() { Text = "全部", Value = "" });
            cbxBatch.SelectedIndex = 0;
            try
            {
                foreach (var item in _service.GetOrderItems())
                {
                    cbxBatch.AddItem(item);
                }
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询批次异常，" + ex.Message, false);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        private void QueryData()
        {
            var query = new HisD_YkjlQueryVm()
            {
                CustCode = txtCustCode.Text.Trim(),
                CustName = txtCustName.Text.Trim(),
                DjCode = txtDjCode.Text.Trim(),
                DjName = txtDjName.Text.Trim()
            };
            var batch = cbxBatch.SelectedItem as ComboBoxItem;
            if (batch != null && !string.IsNullOrEmpty(batch.Value))
            {
                query.BatchId = long.Parse(batch.Value);
            }

            try
            {
                dgv.DataSource = _service.GetD_YkjlVmList(query);
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询接口数据异常，" + ex.Message, false);
            }
        }
    }
}
