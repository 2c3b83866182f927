namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments.MeetingsAndCourses
{
    using Xamarin.Forms.Xaml;
    using TelleBex.XamarinApp.Constants;
    using TelleBex.XamarinApp.ViewModels.Forms;
    using TelleBex.XamarinApp.ViewForms;
    using TelleBex.XamarinApp.CustomControls;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        /// <summary>
        /// Form for registering meetings and courses for a customer.
        /// </summary>
        public DetailsPage()
        {
            this.InitializeComponent();

            this.Title = "Møder og kurser";

            this.BindingContext = new MeetingsAndCoursesViewModel();

            // The only page here that uses the customer form; Send stays disabled until IsValid is
            // true.
            this.Form = new CustomerAndTimeAndRemarksFormPartial();
        }
    }
}
