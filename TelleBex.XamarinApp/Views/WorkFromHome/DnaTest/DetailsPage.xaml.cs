/*
 * Builds the DNA-test page: compiled XAML bound to a new DnaTestViewModel, with a time-and-remarks
 * partial as its form.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms.Visits;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WorkFromHome.DnaTest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "DNA-test";
            // Each page instance builds its own view model object.
            BindingContext = new DnaTestViewModel();
            Form = new TimeAndRemarksFormPartial();
        }
    }
}
