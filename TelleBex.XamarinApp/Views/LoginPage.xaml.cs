/*
 * Builds the login screen from its compiled XAML, sets its title, turns off going back to it and
 * the menu, and binds it to a new LoginViewModel.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : CustomContentPage
    {
        public LoginPage()
        {
            InitializeComponent();

            Title = "Login";
            CanGoBackTo = false;
            
            MasterBindingContext.ShowMenu = false;
            MasterBindingContext.BackgroundColor = "#006946";

            // Every new page gets its own fresh view model for its XAML bindings to read.
            BindingContext = new LoginViewModel();
        }
    }
}
