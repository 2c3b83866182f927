/*
 * This is a form page for waiting and stop time. It binds a WaitTimeAndStopViewModel and attaches
 * a time, illness replacer and remarks form partial, with a title that matches its menu entry.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.WaitTimeAndStop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Ventetid / Stop";
            BindingContext = new WaitTimeAndStopViewModel();
            // The form partial is set last, so it is attached after the view model has been
            // assigned as the binding context.
            Form = new TimeAndIllnessReplacerAndRemarksFormPartial();
        }
    }
}
