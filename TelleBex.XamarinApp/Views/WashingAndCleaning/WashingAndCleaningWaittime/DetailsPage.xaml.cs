/*
 * Builds the form page opened by the washing-and-cleaning list's first entry. It binds a new
 * WashingAndCleaningWaittimeViewModel and attaches the shared
 * CHRAndTimeAndIllnessReplacerAndRemarksFormPartial form.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WashingAndCleaning.WashingAndCleaningWaittime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            // This title matches the Name of the list entry that opens this page.
            Title = "Vask og rengøring/ventetid";

            BindingContext = new WashingAndCleaningWaittimeViewModel();

            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
