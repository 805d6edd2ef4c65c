// Stand-in for SunnyUI's UIGroupBox (not served by any registry): a plain WinForms GroupBox with the members this program sets.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIGroupBox : GroupBox
    {
        public UIStyle Style { get; set; }

        /// <summary>Title alignment; kept only (GroupBox always draws its title at the left).</summary>
        public ContentAlignment TextAlignment { get; set; }

        public Rectangle ZoomScaleRect { get; set; }
    }
}
