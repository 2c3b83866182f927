/*
 * Sets up the vain-visit details page by binding a new VainVisitViewModel and attaching a
 * CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormPartial form.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;

namespace TelleBex.XamarinApp.Views.Visits.VainVisitChangeOfDate.VainVisit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        #region Constructor

        public DetailsPage()
        {
            InitializeComponent();

            Title = "Forgæves besøg";

            BindingContext = new VainVisitViewModel();
            // Apart from its title and view model, this page differs from the change-of-date page
            // only in using this larger form partial.
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormPartial();
        }

        #endregion
    }
}
