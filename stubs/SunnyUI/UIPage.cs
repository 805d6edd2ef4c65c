// Stand-in for SunnyUI's UIPage (not served by any registry): a UIForm (with its dialogs), so a page can be
// opened as a window with Show() or embedded after setting TopLevel = false.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIPage : UIForm
    {
    }
}
