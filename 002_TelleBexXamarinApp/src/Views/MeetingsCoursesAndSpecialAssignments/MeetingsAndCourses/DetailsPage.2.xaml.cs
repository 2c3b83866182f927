using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.MeetingsAndCourses
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            // Runs first so the XAML content exists before the title, binding context and form are
            // set.
            InitializeComponent();

            Title = "Møder og kurser";

            BindingContext = new MeetingsAndCoursesViewModel();

            // Plain time and remarks form, with no assistant or CHR entry.
            Form = new TimeAndRemarksFormPartial();
        }
    }
}
