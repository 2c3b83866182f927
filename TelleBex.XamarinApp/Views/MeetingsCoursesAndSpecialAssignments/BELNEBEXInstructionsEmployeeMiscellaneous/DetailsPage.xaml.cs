/*
 * Form page that loads its XAML, then sets a title, a new view model as binding context and an
 * assistant, time and remarks form.
 */
namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXInstructionsEmployeeMiscellaneous
{
    using Xamarin.Forms.Xaml;
    using TelleBex.XamarinApp.ViewModels.Forms;
    using TelleBex.XamarinApp.ViewForms;
    using TelleBex.XamarinApp.CustomControls;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            this.InitializeComponent();

            // Literal title; the list tile for this page shows a shorter name.
            this.Title = "BELNEBEX instruktion til medarbejder diverse";

            this.BindingContext = new BELNEBEXInstructionsEmployeeMiscellaneousViewModel();

            this.Form = new AssistantAndTimeAndRemarksFormPartial();
        }
    }
}
