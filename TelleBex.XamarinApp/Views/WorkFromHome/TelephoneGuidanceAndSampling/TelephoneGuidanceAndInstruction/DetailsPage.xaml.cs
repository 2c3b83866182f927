/*
 * Builds the telephone guidance and instruction page: it loads the compiled XAML, then binds a new
 * TelephoneGuidanceAndInstructionViewModel and assigns a
 * CHRAndTimeAndIllnessReplacerAndRateFormPartial as the form.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.TelephoneGuidanceAndInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            // The title is read from a static member of the view model type, so it is available
            // before the instance below is created.
            Title = TelephoneGuidanceAndInstructionViewModel.Title;
            BindingContext = new TelephoneGuidanceAndInstructionViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRateFormPartial();
        }
    }
}
