/*
 * This is a form page for training and guidance time. It pairs a TrainingAndGuidanceViewModel with
 * the form partial that is also used for CHR entries, and sets its title to match the menu entry
 * that opens it.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.TrainingAndGuidance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Oplæring og vejledning";
            BindingContext = new TrainingAndGuidanceViewModel();
            // The partial is assigned after the view model, so the form is attached once the
            // page's binding context already exists.
            Form = new ChrAndTrainingAndGuidanceFormPartial();
        }
    }
}
