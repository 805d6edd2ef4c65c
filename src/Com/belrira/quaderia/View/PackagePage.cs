/*
 * Shows two read-only grids, dgvMas and dgvDet, both filled from HisQueryService by one shared
 * HisPackageQueryVm filter. The constructor builds the fixed grid columns. Load fills the combo
 * boxes and runs the first query, and the query button runs it again. QueryData reads every filter
 * control, checks the numeric boxes, and stops before any service call if one fails, so the grids
 * keep their earlier rows. A service exception is shown in an error dialog rather than passed on.
 */
using Com.ControlEx;
using System;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 包装记录
    /// </summary>
    public partial class PackagePage : BaseForm
    {
        /// <summary>
        /// One service instance serves both grids for the life of the page.
        /// </summary>
        private readonly HisQueryService _service = new HisQueryService();

        public PackagePage()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates dgvMas and dgvDet.
            InitColumns();
        }

        private void InitColumns()
        {
            // With auto-generation off, only the columns added here appear. Each DataPropertyName
            // must match a property of the rows the service returns for that column to get values.
            dgvMas.AutoGenerateColumns = false;
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OrderDate", HeaderText = "收购日期", Width = 110 }));
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "BatchCode", HeaderText = "批次号", Width = 80 }));
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "PackageNo", HeaderText = "包装号", Width = 90 }));
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjCode", HeaderText = "等级", Width = 100 }));
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "Weight", HeaderText = "重量", Width = 100, Format = "0.00" }));
            dgvMas.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "CreateTime", HeaderText = "生成时间", Width = 160 }));

            // The detail grid repeats the first three master columns and adds its own fields after
            // them.
            dgvDet.AutoGenerateColumns = false;
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OrderDate", HeaderText = "收购日期", Width = 110 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "BatchCode", HeaderText = "批次号", Width = 80 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "PackageNo", HeaderText = "包装号", Width = 90 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "YkIndex", HeaderText = "框序号", Width = 80 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "ChannelNo", HeaderText = "烟道", Width = 70 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjCode", HeaderText = "等级", Width = 100 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "YkNumber", HeaderText = "框号", Width = 80 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "YkWeight", HeaderText = "烟框重量", Width = 100, Format = "0.00" }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OpWeight", HeaderText = "配重重量", Width = 100, Format = "0.00" }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OpWeightType", HeaderText = "配重类型", Width = 90 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "PkFlag", HeaderText = "类型", Width = 80 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "State", HeaderText = "状态", Width = 80 }));
            dgvDet.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "OutTime", HeaderText = "出库时间", Width = 160 }));
        }

        private void PackagePage_Load(object sender, EventArgs e)
        {
            // InitCbx must come first, because QueryData reads the selections of cbxState and
            // cbxBatch.
            InitCbx();
            QueryData();
        }

        /// <summary>
        /// 批次下拉框第一项“全部”表示不按批次过滤；状态下拉框 全部/初始(0)/已出库(1)
        /// </summary>
        private void InitCbx()
        {
            // An empty Value means QueryData leaves query.State unset, so no state filter applies.
            // Every other Value goes through int.Parse, so new items need a numeric Value.
            cbxState.AddItem(new ComboBoxItem() { Text = "全部", Value = "" });
            cbxState.AddItem(new ComboBoxItem() { Text = "初始", Value = "0" });
            cbxState.AddItem(new ComboBoxItem() { Text = "已出库", Value = "1" });
            // Selecting index 0 makes the first query on load unfiltered by state.
            cbxState.SelectedIndex = 0;

            // QueryData later reads this box back through GetBatchId.
            InitBatchCbx(cbxBatch);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// 同一查询条件填充两个表格；包装查询只用批次、包装号和等级，其余条件只作用于明细
        /// </summary>
        private void QueryData()
        {
            var query = new HisPackageQueryVm();
            query.BatchId = GetBatchId(cbxBatch);
            var state = cbxState.SelectedItem as ComboBoxItem;
            // The as-cast gives null when nothing is selected, and State then stays unset. For
            // example, the third item has Value "1", so State becomes 1.
            if (state != null && !string.IsNullOrEmpty(state.Value))
            {
                query.State = int.Parse(state.Value);
            }
            int? packageNo, channelNo, ykNumber;
            // Because || short-circuits, the first box that fails stops the checks, so at most one
            // field is reported per click. Each label is passed to TryGetInt with its box.
            if (!TryGetInt(txtPackageNo, "包装号", out packageNo) ||
                !TryGetInt(txtChannelNo, "烟道", out channelNo) ||
                !TryGetInt(txtYkNumber, "框号", out ykNumber))
            {
                // Returning here skips both service calls, and both grids keep their previous
                // data.
                return;
            }
            query.PackageNo = packageNo;
            query.ChannelNo = channelNo;
            query.YkNumber = ykNumber;
            // Trim drops surrounding spaces, and a blank box gives an empty string rather than
            // null.
            query.DjCode = txtDjCode.Text.Trim();

            try
            {
                // The master list is loaded first. If it throws, the detail grid is not requeried.
                // If only the detail call throws, the master grid already shows the new results.
                dgvMas.DataSource = _service.GetPackageMasList(query);
                dgvDet.DataSource = _service.GetPackageDetList(query);
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询包装记录异常，" + ex.Message, false);
            }
        }
    }
}
