/*
 * Sets up the silage-samples form page, opened from the visits menu's ENS entry, with its own view
 * model and a form for CHR, sample count and remarks.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.SilageSamples
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Ensilageprøver mv. Eurofins";
            // This view model comes from ViewModels.Forms, the only view-model namespace imported
            // here.
            BindingContext = new SilageSamplesViewModel();
            Form = new CHRAndNumberOfSamplesAndRemarksFormPartial();
        }
    }
}
