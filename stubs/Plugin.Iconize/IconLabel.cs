// Stand-in for Plugin.Iconize's IconLabel (the plug-in is not served here): a plain Label that
// shows its icon name as text, since no icon font is loaded.
using Xamarin.Forms;

namespace Plugin.Iconize
{
    public class IconLabel : Label
    {
    }
}
