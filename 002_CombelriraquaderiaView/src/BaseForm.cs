using Com.ControlEx;
using Com.belrira.quaderia.Device;
using System.Windows.Forms;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// Page base with helpers that build grid columns from DataGridColumn descriptions, all
    /// centred.
    /// </summary>
    public class BaseForm: Sunny.UI.UIPage
    {
        protected DataGridViewTextBoxColumn CreateTextBoxColumn(DataGridColumn column)
        {
            var result = new DataGridViewTextBoxColumn();
            // Name matches the bound property, so cells can be looked up by property name.
            result.Name = column.DataPropertyName;
            result.HeaderText = column.HeaderText;
            result.DataPropertyName = column.DataPropertyName;
            result.Visible = column.Visible;
            result.Width = column.Width;
            // An empty or null Format keeps the grid's default formatting.
            if (!string.IsNullOrEmpty(column.Format))
            {
                result.DefaultCellStyle.Format = column.Format;
            }
            result.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            return result;
        }

        protected DataGridViewButtonColumn CreateButtonColumn(DataGridColumn column)
        {
            // No data property is bound, so every cell is null and NullValue shows HeaderText as
            // the button caption.
            var btnColumn = new DataGridViewButtonColumn
            {
                Name = column.DataPropertyName,
                HeaderText = "",
                Width = column.Width,
                DefaultCellStyle =
                {
                    NullValue = column.HeaderText,
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            };

            return btnColumn;
        }
    }
}
