/*
 * Helpers shared by grid-based pages: they build DataGridView columns from a DataGridColumn
 * description, fill a batch combo box, and read filter inputs back. InitBatchCbx and GetBatchId
 * work as a pair. The first entry added has an empty Value, and GetBatchId turns that entry into
 * null, meaning no batch filter. TryGetInt treats blank input as no filter. It warns and refocuses
 * the box only when the text is not an integer.
 */
using Com.ControlEx;
using Com.belrira.quaderia.Device;
using System;
using System.Windows.Forms;

namespace Com.belrira.quaderia.View
{
    public class BaseForm: Sunny.UI.UIPage
    {
        /// <summary>
        /// Copies name, header, bound property, visibility and width from the descriptor; Name is
        /// set to DataPropertyName so the column can be found by the property name.
        /// </summary>
        protected DataGridViewTextBoxColumn CreateTextBoxColumn(DataGridColumn column)
        {
            var result = new DataGridViewTextBoxColumn();
            result.Name = column.DataPropertyName;
            result.HeaderText = column.HeaderText;
            result.DataPropertyName = column.DataPropertyName;
            result.Visible = column.Visible;
            result.Width = column.Width;
            // A format is applied only when one is given; a null or empty Format keeps the grid's
            // default formatting.
            if (!string.IsNullOrEmpty(column.Format))
            {
                result.DefaultCellStyle.Format = column.Format;
            }
            result.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            return result;
        }

        /// <summary>
        /// The header stays blank and the descriptor's header text becomes the caption on every
        /// button; the column is not bound to a data property.
        /// </summary>
        protected DataGridViewButtonColumn CreateButtonColumn(DataGridColumn column)
        {
            var btnColumn = new DataGridViewButtonColumn
            {
                Name = column.DataPropertyName,
                HeaderText = "",
                // Mono draws no NullValue in an empty button cell, so the caption is also the column text.
                Text = column.HeaderText,
                UseColumnTextForButtonValue = true,
                Width = column.Width,
                DefaultCellStyle =
                {
                    NullValue = column.HeaderText,
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            };

            return btnColumn;
        }

        /// <summary>
        /// 批次下拉框：第一项“全部”表示不按批次过滤，其后为各批次
        /// </summary>
        protected void InitBatchCbx(ComboBoxEx cbx)
        {
            // The "all" entry is added and selected before the query runs, so a failed query still
            // leaves it in place and selected.
            cbx.AddItem(new ComboBoxItem() { Text = "全部", Value = "" });
            cbx.SelectedIndex = 0;
            try
            {
                foreach (var item in new HisQueryService().GetOrderItems())
                {
                    cbx.AddItem(item);
                }
            }
            catch (Exception ex)
            {
                // The failure is only shown; the combo box keeps just the "all" entry.
                ShowErrorDialog("查询批次异常，" + ex.Message, false);
            }
        }

        /// <summary>
        /// 选中的批次Id，“全部”为null
        /// </summary>
        protected long? GetBatchId(ComboBoxEx cbx)
        {
            var batch = cbx.SelectedItem as ComboBoxItem;
            // An empty Value marks the "all" entry; any other value is parsed as a batch id, e.g.
            // "12" gives 12.
            if (batch != null && !string.IsNullOrEmpty(batch.Value))
            {
                return long.Parse(batch.Value);
            }
            return null;
        }

        /// <summary>
        /// 整数过滤条件：空为不过滤，不是整数时提示并返回false
        /// </summary>
        protected bool TryGetInt(Sunny.UI.UITextBox box, string name, out int? value)
        {
            value = null;
            // The text is trimmed, so whitespace-only input counts as blank and returns true with
            // a null value.
            var text = box.Text.Trim();
            if (text.Length == 0)
            {
                return true;
            }
            int result;
            // On text such as "3.5" the user is warned with the field name and focus moves to the
            // box; the method returns false and value stays null, so the caller can stop.
            if (!int.TryParse(text, out result))
            {
                ShowWarningDialog($"{name}只能输入整数", false);
                box.Focus();
                return false;
            }
            value = result;
            return true;
        }
    }
}
