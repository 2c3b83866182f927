/*
 * Code-behind for the robot equipment preparation form page, which one entry of the
 * setup-and-dismantling list opens; it pairs EquipmentPreparationRobotsViewModel with a form
 * partial.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.SetupAndDismantling.EquipmentPreparationRobots
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Klargøring af udstyr (robotter)";
            BindingContext = new EquipmentPreparationRobotsViewModel();
            // This is the same form partial class as the sampling page, so only the title and view
            // model differ between the two pages.
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateFormPartial();
        }
    }
}
