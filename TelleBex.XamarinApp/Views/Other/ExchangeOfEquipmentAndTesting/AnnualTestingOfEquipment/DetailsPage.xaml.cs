/*
 * Sets up the annual equipment testing details page by loading its compiled XAML, setting the
 * title, binding a new view model and attaching a time-and-remarks form.
 */
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.AnnualTestingOfEquipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            this.Title = "Årlig afprøvning af udstyr";
            // Each page instance creates its own view model instead of receiving one.
            this.BindingContext = new AnnualTestingOfEquipmentViewModel();

            this.Form = new TimeAndRemarksFormPartial();
        }
    }
}
