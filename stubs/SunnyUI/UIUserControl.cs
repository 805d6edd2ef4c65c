// Stand-in for SunnyUI's UIUserControl (not served by any registry): a plain WinForms UserControl.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIUserControl : UserControl
    {
    }
}
