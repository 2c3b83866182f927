/*
 * Sets up the form page for the animal registration instruction entry: it sets the title, binds a
 * new view model and assigns a form partial to the base page's Form property.
 */
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.InstructionDuringVisit.AnimalRegistrationAssistance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            // The title comes from the view model's static Title, which the instruction list page
            // also uses as this entry's name, so both always show the same text.
            Title = AnimalRegistrationAssistanceViewModel.Title;
            BindingContext = new AnimalRegistrationAssistanceViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
