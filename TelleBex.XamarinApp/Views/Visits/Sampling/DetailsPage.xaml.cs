/*
 * Code-behind for a form page: the constructor loads the XAML, sets the page title, binds a new
 * SamplingViewModel and assigns the form partial that the page uses.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.Sampling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            // InitializeComponent runs first so the XAML-defined elements exist before the
            // properties below are set.
            InitializeComponent();
            Title = "Prøveudtagning";
            BindingContext = new SamplingViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateFormPartial();
        }
    }
}
