/*
 * Mirrors the equipment-load page but binds an EquipmentUnloadViewModel, which is the only
 * difference besides its title.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.EquipmentAndSamples.EquipmentUnload
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailsPage : CustomFormPage
	{
		public DetailsPage()
		{
			InitializeComponent();
            Title = "Udstyr aflæsset";

            // Each page instance gets its own new view model.
            BindingContext = new EquipmentUnloadViewModel();

            // Same form partial type as the load and setup pages.
            Form = new CHRAndTimeAndIllnessReplacerAndLowRateFormPartial();

        }
    }
}
