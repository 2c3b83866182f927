/*
 * Sets up the tanking page by binding a new VehicleTankingViewModel and assigning a
 * TankingFormPartial to the Form property inherited from CustomFormPage.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Vehicle.Tanking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Tankning";
            // Each page instance gets its own view model, so state is not shared between pages.
            BindingContext = new VehicleTankingViewModel();
            Form = new TankingFormPartial();
        }
    }
}
