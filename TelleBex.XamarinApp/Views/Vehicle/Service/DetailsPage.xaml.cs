/*
 * Sets up the vehicle service page by binding a new VehicleServiceViewModel and assigning a
 * TimeAndRemarksFormPartial to the Form property inherited from CustomFormPage.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Vehicle.Service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Service";
            // Each page instance gets its own view model, so state is not shared between pages.
            BindingContext = new VehicleServiceViewModel();
            Form = new TimeAndRemarksFormPartial();
        }
    }
}
