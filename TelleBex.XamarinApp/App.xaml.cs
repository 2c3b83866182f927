/*
 * Shared Forms application: sets a MasterPage as the main page, sends it to the login page, and
 * exposes the assembly version.
 */
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // LoginPage reads MasterPage's binding context, so MainPage is set first.
            MainPage = new MasterPage();
            ((MasterPage)MainPage).GoTo(new LoginPage(), false);
        }

        public static string GetVersion()
        {
            return typeof(App).Assembly.GetName().Version.ToString(3);
        }
    }
}
