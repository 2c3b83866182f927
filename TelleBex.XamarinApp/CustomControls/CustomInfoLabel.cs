/*
 * Label subclass that adds no members and behaves as a plain Label.
 */
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomInfoLabel : Label
    {
    }
}
