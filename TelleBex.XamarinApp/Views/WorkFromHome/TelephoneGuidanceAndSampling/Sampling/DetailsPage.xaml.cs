/*
 * Builds the feed-sampling form page: after the XAML loads, it sets a fixed title, a new
 * SamplingGuidanceViewModel as binding context and a form partial for CHR, time and type.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.Sampling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Udtagning af foderprøver";
            BindingContext = new SamplingGuidanceViewModel();
            Form = new CHRAndTimeAndTypeFormPartial();
        }
    }
}
