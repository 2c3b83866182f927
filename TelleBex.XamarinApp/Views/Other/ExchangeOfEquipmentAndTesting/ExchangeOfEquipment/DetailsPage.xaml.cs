/*
 * Sets up the equipment exchange details page: once its XAML has loaded, the page gets a fixed
 * title, a view model of its own and a form partial.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;

namespace TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.ExchangeOfEquipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            // Set after InitializeComponent, so it overrides any title the XAML assigns.
            Title = "Udveksling af udstyr";
            BindingContext = new ExchangeOfEquipmentViewModel();
            Form = new AssistantAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
