// Stand-in for SunnyUI's UISymbolButton (not served by any registry): a plain WinForms Button with the members this program sets.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UISymbolButton : Button
    {
        /// <summary>Icon-font code of the symbol; kept only, not drawn.</summary>
        public int Symbol { get; set; }

        public UIStyle Style { get; set; }

        public Font TipsFont { get; set; }

        public Rectangle ZoomScaleRect { get; set; }
    }
}
