/*
 * Manages the YyDj list. It loads every row through DbManager.YyDj.GetList, projects each to a
 * YyDjVm with State as display text, and binds the result to the grid. Adding opens YyDjEditForm
 * in Add mode on a new YyDj, gives it an Id from YitIdHelper, and stores it. Editing reloads the
 * stored row by DjCode, opens it in Edit mode, and updates it. After a confirmed add or edit, or
 * after an error, the whole list is reloaded. Cancelling returns without a reload.
 */
using Com.belrira.quaderia.Db;
using Com.ControlEx;
using System;
using System.Linq;
using System.Windows.Forms;
using Yitter.IdGenerator;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 等级设置
    /// </summary>
    public partial class YyDjPage : BaseForm
    {
        public YyDjPage()
        {
            InitializeComponent();
            InitColumns();
        }

        private void InitColumns()
        {
            dgv.AutoGenerateColumns = false;
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjCode", HeaderText = "等级代码", Width = 150 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjName", HeaderText = "等级名称", Width = 200 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "DjFlag", HeaderText = "等级标识", Width = 120 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "PerWeight", HeaderText = "每框最大重量", Width = 150 }));
            dgv.Columns.Add(CreateTextBoxColumn(new DataGridColumn { DataPropertyName = "State", HeaderText = "状态", Width = 100 }));
            // The click handler matches this column by the Name "btnEdit".
            dgv.Columns.Add(CreateButtonColumn(new DataGridColumn { DataPropertyName = "btnEdit", HeaderText = "编辑", Width = 100 }));
        }

        private void YyDjPage_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// 加载全部等级，状态0显示启用，其他显示禁用
        /// </summary>
        private void LoadData()
        {
            try
            {
                // ToList is needed because a DataGridView data source must be a list, not a lazy
                // query. The grid holds view models with State as text, so editing fetches the
                // real entity again.
                dgv.DataSource = DbManager.YyDj.GetList().Select(x => new YyDjVm()
                {
                    Id = x.Id,
                    DjCode = x.DjCode,
                    DjName = x.DjName,
                    DjFlag = x.DjFlag,
                    PerWeight = x.PerWeight,
                    State = x.State == 0 ? "启用" : "禁用"
                }).ToList();
            }
            catch (Exception ex)
            {
                ShowErrorDialog("查询等级异常，" + ex.Message, false);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new YyDjEditForm(EmOpType.Add))
                {
                    // The form fills in a new, empty YyDj.
                    form.YyDj = new YyDj();
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    var yyDj = form.YyDj;
                    // The Id is set only after OK, so the form never sees it.
                    yyDj.Id = YitIdHelper.NextId();
                    // If Add throws, the error dialog is shown and LoadData still runs.
                    DbManager.YyDj.Add(yyDj);
                }
            }
            catch (Exception ex)
            {
                ShowErrorDialog("新增等级异常，" + ex.Message, false);
            }
            LoadData();
        }

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgv.Columns[e.ColumnIndex].Name != "btnEdit")
            {
                return;
            }
            var vm = (YyDjVm)dgv.Rows[e.RowIndex].DataBoundItem;
            try
            {
                // The lookup is by DjCode, so it assumes a DjCode names one stored row.
                var yyDj = DbManager.YyDj.GetByDjCode(vm.DjCode);
                if (yyDj == null)
                {
                    // Unlike the Ykjl page, the not-found case falls through to LoadData, which
                    // refreshes a list that may be stale.
                    ShowWarningDialog($"等级[{vm.DjCode}]不存在", false);
                }
                else
                {
                    using (var form = new YyDjEditForm(EmOpType.Edit))
                    {
                        form.YyDj = yyDj;
                        if (form.ShowDialog(this) != DialogResult.OK)
                        {
                            // Cancelling returns before both Update and LoadData.
                            return;
                        }
                        // The edited entity is written directly to the database.
                        DbManager.YyDj.Update(form.YyDj);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorDialog("编辑等级异常，" + ex.Message, false);
            }
            LoadData();
        }
    }
}
