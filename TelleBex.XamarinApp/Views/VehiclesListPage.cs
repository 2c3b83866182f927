/*
 * Sets up the vehicle list page, which cannot be navigated back to. It binds to a
 * VehiclesViewModel that receives the flag deciding whether having only one vehicle redirects
 * automatically.
 */
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehiclesListPage
    {
        public VehiclesListPage(bool autoRedirectIfOneVehicle = true)
        {
            InitializeComponent();

            Title = "Køretøjer";
            CanGoBackTo = false;

            BindingContext = new VehiclesViewModel(autoRedirectIfOneVehicle);
        }

        public override void OnNavigatedTo()
        {
            MasterBindingContext.BackgroundColor = "#86ffdd";
        }
    }
}
