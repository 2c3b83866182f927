/*
 * Builds the farmer instruction form page with a fixed title, a new view model as binding context,
 * and a form partial assigned to the base page's Form property.
 */
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.InstructionDuringVisit.InstructionFarmer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            // This literal is repeated as the entry name on the instruction list page, so change
            // both together.
            Title = "Oplæring og vejledning (landmand)";
            BindingContext = new InstructionFarmerViewModel();
            Form = new CHRAndTimeAndRemarksFormPartial();
        }
    }
}
