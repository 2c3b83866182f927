/*
 * Builds the Eurofins packing and shipping page: it loads the compiled XAML, then binds a new
 * PackingAndShippingViewModel and assigns a CHRAndTimeFormPartial as the page's form.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.WorkFromHome.PackingAndShipping
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            // This runs first so the XAML elements exist before the binding context is set and
            // flows down to them.
            InitializeComponent();

            Title = "Pakning og forsendelse (Eurofins)";
            BindingContext = new PackingAndShippingViewModel();
            Form = new CHRAndTimeFormPartial();
        }
    }
}
