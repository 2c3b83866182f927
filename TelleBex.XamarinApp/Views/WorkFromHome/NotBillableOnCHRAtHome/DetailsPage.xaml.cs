/*
 * Builds a form page: after the XAML loads, it sets a fixed title, a new
 * NotBillableOnCHRAtHomeViewModel as binding context and a form partial for CHR, time, illness
 * replacer and remarks.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WorkFromHome.NotBillableOnCHRAtHome
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Ej fakturerbar på CHR hjemme";
            BindingContext = new NotBillableOnCHRAtHomeViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
