// Stand-in for Com.ControlEx's DataGridColumn (not served by any registry): the description of one grid column.
namespace Com.ControlEx
{
    public class DataGridColumn
    {
        public string DataPropertyName { get; set; }

        public string HeaderText { get; set; }

        public bool Visible { get; set; } = true;

        public int Width { get; set; }

        /// <summary>Cell format string; null or empty keeps the grid's default.</summary>
        public string Format { get; set; }
    }
}
