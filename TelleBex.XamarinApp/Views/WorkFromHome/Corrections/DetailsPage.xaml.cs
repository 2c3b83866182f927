/*
 * Builds the "Rettelser" page: it loads the compiled XAML, then gives the page a new
 * CorrectionsViewModel as binding context and a CHRAndTimeAndIllnessReplacerAndRemarksFormPartial
 * as its form.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.WorkFromHome.Corrections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Rettelser";
            // Each page instance gets its own view model object.
            BindingContext = new CorrectionsViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
