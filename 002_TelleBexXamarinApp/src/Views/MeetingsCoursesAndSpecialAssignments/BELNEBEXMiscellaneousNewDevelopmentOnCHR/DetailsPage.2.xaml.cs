using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.BELNEBEXMiscellaneousNewDevelopmentOnCHR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "BELNEBEX diverse nyudvikling på CHR";

            // The Send button's bindings resolve against this context, so IsValid and SendCommand
            // stay unbound until it is set.
            BindingContext = new BELNEBEXMiscellaneousNewDevelopmentOnCHRViewModel();

            // CHR variant of the time and remarks form, matching the CHR view model above.
            Form = new CHRAndTimeAndRemarksFormPartial();
        }
    }
}
