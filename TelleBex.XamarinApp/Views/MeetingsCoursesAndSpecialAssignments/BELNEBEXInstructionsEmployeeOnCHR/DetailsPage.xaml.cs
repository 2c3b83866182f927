/*
 * Form page that loads its XAML, binds a new CHR instruction view model and attaches the CHR, time
 * and remarks form.
 */
namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXInstructionsEmployeeOnCHR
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

            // Uses the static Title that the list tile also uses, so both show one text.
            this.Title = BELNEBEXInstructionsEmployeeOnCHRViewModel.Title;

            this.BindingContext = new BELNEBEXInstructionsEmployeeOnCHRViewModel();

            this.Form = new CHRAndTimeAndRemarksFormPartial();
        }
    }
}
