// Stand-in for SunnyUI's UIForm (not served by any registry): a plain WinForms Form with the members this program sets or calls.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public UIStyle Style { get; set; }

        public Rectangle ZoomScaleRect { get; set; }

        /// <summary>Shows msg in an error message box; showMask (a dimmed backdrop in the real library) is ignored.</summary>
        public void ShowErrorDialog(string msg, bool showMask)
        {
            MessageBox.Show(this, msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows msg in a warning message box; showMask is ignored.</summary>
        public void ShowWarningDialog(string msg, bool showMask)
        {
            MessageBox.Show(this, msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
