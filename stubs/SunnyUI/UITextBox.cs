// Stand-in for SunnyUI's UITextBox (not served by any registry): a plain WinForms TextBox with the members this program sets.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITextBox : TextBox
    {
        private ContentAlignment _textAlignment = ContentAlignment.MiddleLeft;

        public bool ShowText { get; set; }

        /// <summary>Hint text for an empty box; kept only, not drawn.</summary>
        public string Watermark { get; set; }

        public Rectangle ZoomScaleRect { get; set; }

        /// <summary>Maps the horizontal part of the alignment onto TextBox.TextAlign.</summary>
        public ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                const ContentAlignment center = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
                const ContentAlignment right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
                if ((value & center) != 0)
                    TextAlign = HorizontalAlignment.Center;
                else if ((value & right) != 0)
                    TextAlign = HorizontalAlignment.Right;
                else
                    TextAlign = HorizontalAlignment.Left;
            }
        }

        /// <summary>The text as an int (0 when it is not one); setting it replaces the text.</summary>
        public int IntValue
        {
            get { return int.TryParse(Text, out var v) ? v : 0; }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>The text as a double (0 when it is not one); setting it replaces the text.</summary>
        public double DoubleValue
        {
            get { return double.TryParse(Text, out var v) ? v : 0; }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }
    }
}
