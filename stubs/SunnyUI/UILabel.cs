// Stand-in for SunnyUI's UILabel (not served by any registry): a plain WinForms Label with the members this program sets.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UILabel : Label
    {
        public UIStyle Style { get; set; }

        public Rectangle ZoomScaleRect { get; set; }
    }
}
