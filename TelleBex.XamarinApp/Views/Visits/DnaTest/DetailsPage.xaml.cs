/*
 * Sets up the DNA-test visit page with a new DnaTestViewModel as binding context and a
 * CHR-and-time form partial as its Form.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms.Visits;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.DnaTest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "DNA-test";
            // Each page instance gets its own view model.
            BindingContext = new DnaTestViewModel();
            Form = new CHRAndTimeFormPartial();
        }
    }
}
