/*
 * Button subclass that adds no members and behaves as a plain Button.
 */
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomSelectionButton : Button
    {
    }
}
