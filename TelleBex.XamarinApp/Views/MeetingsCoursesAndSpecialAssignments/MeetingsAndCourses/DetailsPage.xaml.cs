namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.MeetingsAndCourses
{
    using Xamarin.Forms.Xaml;
    using TelleBex.XamarinApp.ViewModels.Forms;
    using TelleBex.XamarinApp.ViewForms;
    using TelleBex.XamarinApp.CustomControls;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        /// <summary>
        /// Form for registering meetings and courses.
        /// </summary>
        public DetailsPage()
        {
            this.InitializeComponent();

            this.Title = "Møder og kurser";

            this.BindingContext = new MeetingsAndCoursesViewModel();

            // Plain time and remarks form, with no assistant or CHR entry; Send stays disabled until
            // IsValid is true.
            this.Form = new TimeAndRemarksFormPartial();
        }
    }
}
