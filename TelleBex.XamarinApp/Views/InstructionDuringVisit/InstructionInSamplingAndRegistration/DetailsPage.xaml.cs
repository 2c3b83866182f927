/*
 * Builds a form page with a fixed title. It binds a new
 * InstructionInSamplingAndRegistrationViewModel as its data source and attaches the shared
 * CHRAndTimeAndIllnessReplacerAndRemarksFormPartial as its form.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.InstructionDuringVisit.InstructionInSamplingAndRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Instruktion i prøveudtagning og registrering";

            // Each constructed page gets its own fresh view model instance.
            BindingContext = new InstructionInSamplingAndRegistrationViewModel();

            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
