/*
 * Form page that loads its XAML, binds a new view model for new development on the assistant and
 * attaches the assistant, time and remarks form.
 */
namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXMiscellaneousNewDevelopmentOnAssistant
{
    using Xamarin.Forms.Xaml;
    using TelleBex.XamarinApp.ViewModels.Forms;
    using TelleBex.XamarinApp.CustomControls;
    using TelleBex.XamarinApp.ViewForms;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            this.InitializeComponent();

            // Literal copy of the list tile's name; change both together.
            this.Title = "BELNEBEX diverse nyudvikling på assistent";

            this.BindingContext = new BELNEBEXMiscellaneousNewDevelopmentOnAssistantViewModel();

            this.Form = new AssistantAndTimeAndRemarksFormPartial();
        }
    }
}
