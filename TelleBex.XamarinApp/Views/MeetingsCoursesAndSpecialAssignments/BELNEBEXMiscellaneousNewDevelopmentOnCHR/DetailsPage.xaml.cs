/*
 * Form page that loads its XAML, binds a new view model for new development on CHR and attaches
 * the CHR, time and remarks form.
 */
namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXMiscellaneousNewDevelopmentOnCHR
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

            // Same literal as this page's list tile name; the two are not linked.
            this.Title = "BELNEBEX diverse nyudvikling på CHR";

            this.BindingContext = new BELNEBEXMiscellaneousNewDevelopmentOnCHRViewModel();

            this.Form = new CHRAndTimeAndRemarksFormPartial();
        }
    }
}
