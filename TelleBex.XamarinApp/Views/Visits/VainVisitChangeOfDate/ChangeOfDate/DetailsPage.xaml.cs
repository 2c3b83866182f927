/*
 * Sets up the change-of-date details page by pairing a new ChangeOfDateViewModel as binding
 * context with a CHRAndTimeAndIllnessReplacerFormPartial form.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;

namespace TelleBex.XamarinApp.Views.Visits.VainVisitChangeOfDate.ChangeOfDate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        #region Constructor

        public DetailsPage()
        {
            InitializeComponent();

            Title = "Ændring af dato";

            // Each page instance creates its own view model and form, so every newly constructed
            // page starts from fresh objects rather than shared state.
            BindingContext = new ChangeOfDateViewModel();
            Form = new CHRAndTimeAndIllnessReplacerFormPartial();
        }

        #endregion
    }
}
