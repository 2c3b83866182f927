/*
 * Sets up the not-billable-on-CHR details page, pairing a new view model with the CHR form partial
 * after the XAML loads.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.NotBillableOnCHR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            // The title is read from a static view-model member, so no view-model instance is
            // needed yet.
            Title = NotBillableOnCHRViewModel.Title;
            BindingContext = new NotBillableOnCHRViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
