/*
 * Sets up the equipment-load detail page by loading its XAML, setting the title, binding a new
 * EquipmentLoadViewModel and attaching the form partial that the unload and setup pages also use.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.EquipmentAndSamples.EquipmentLoad
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailsPage : CustomFormPage
	{
		public DetailsPage()
		{
			InitializeComponent();
            // Set after InitializeComponent, so it replaces any title the XAML assigns.
            Title = "Udstyr afhentet";

            BindingContext = new EquipmentLoadViewModel();

            // Only the view model sets this page apart from its siblings.
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateFormPartial();

        }
    }
}
