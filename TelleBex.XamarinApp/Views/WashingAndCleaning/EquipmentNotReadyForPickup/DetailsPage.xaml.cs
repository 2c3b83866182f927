/*
 * Builds the form page opened by the washing-and-cleaning list's second entry. It sets a fixed
 * title, binds a new EquipmentNotReadyForPickupViewModel and attaches the shared
 * CHRAndTimeAndIllnessReplacerAndRemarksFormPartial form.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WashingAndCleaning.EquipmentNotReadyForPickup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Udstyr ikke klar til afhentning";

            BindingContext = new EquipmentNotReadyForPickupViewModel();

            // This is the same form partial the other detail pages use; only the title and view
            // model differ.
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
