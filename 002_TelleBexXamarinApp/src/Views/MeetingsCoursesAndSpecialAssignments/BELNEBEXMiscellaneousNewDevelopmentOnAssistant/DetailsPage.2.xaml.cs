using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXMiscellaneousNewDevelopmentOnAssistant
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "BELNEBEX diverse nyudvikling på assistent";

            // The Send button in the XAML binds IsEnabled and Command to IsValid and SendCommand,
            // so this view model has to expose both.
            BindingContext = new BELNEBEXMiscellaneousNewDevelopmentOnAssistantViewModel();

            // Assistant variant of the time and remarks form, matching the assistant view model
            // above.
            Form = new AssistantAndTimeAndRemarksFormPartial();
        }
    }
}
