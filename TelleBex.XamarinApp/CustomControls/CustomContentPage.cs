/*
 * Subclass of CustomBasePage that adds nothing to it.
 */
namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomContentPage : CustomBasePage
    {
    }
}
