using Xamarin.Forms;

namespace TelleBex.XamarinApp
{
    public partial class App : Application
    {
        public static string GetVersion()
        {
            return typeof(App).Assembly.GetName().Version.ToString(3);
        }
    }
}
