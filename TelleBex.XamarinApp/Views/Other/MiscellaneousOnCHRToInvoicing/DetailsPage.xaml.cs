/*
 * Sets up the details page for miscellaneous CHR items to invoice: after loading its XAML, it sets
 * a fixed title, a new view model and a CHR form partial.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.MiscellaneousOnCHRToInvoicing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Diverse på CHR til fakturering";
            BindingContext = new MiscellaneousOnCHRToInvoicingViewModel();
            // Uses the same form partial type as the not-billable page; only the title and view
            // model differ.
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
