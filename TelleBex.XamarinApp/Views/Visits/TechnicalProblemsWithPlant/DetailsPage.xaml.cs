/*
 * Code-behind for the technical-problems form page, which binds a new
 * TechnicalProblemsWithPlantViewModel and assigns its form partial.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.TechnicalProblemsWithPlant
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Tekniske problemer med landmandes anlæg.";
            BindingContext = new TechnicalProblemsWithPlantViewModel();
            // This page uses a different form partial class from the sampling and
            // robot-preparation pages.
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormPartial();
        }
    }
}
