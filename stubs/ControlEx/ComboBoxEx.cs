// Stand-in for Com.ControlEx's ComboBoxEx (not served by any registry): a plain WinForms ComboBox of ComboBoxItems.
using System.Windows.Forms;

namespace Com.ControlEx
{
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            // Callers map the selection back by its text, so only listed items may be chosen.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void AddItem(ComboBoxItem item)
        {
            Items.Add(item);
        }
    }
}
