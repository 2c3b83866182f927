/*
 * Builds a menu whose BindingContext is an array of two ListItemModel entries, one per equipment
 * detail page. Each entry's GoTo is a factory lambda, so a detail page is created only when it is
 * invoked, not when this list loads.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views.Visits.EquipmentAndSamples.EquipmentLoad;
using TelleBex.XamarinApp.Views.Visits.EquipmentAndSamples.EquipmentUnload;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.EquipmentAndSamples
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ListPage : CustomContentPage
	{
		public ListPage ()
		{
			InitializeComponent ();
			Title = "Aflæs/afhent af udstyr og prøver";

            // Both detail classes are named DetailsPage, so the factories qualify them by
            // namespace. Each call to GoTo builds a fresh page.
            BindingContext = new ListItemModel[]
			{
				new ListItemModel { Id = "AFL", Name="Udstyr aflæsset", Color = "#89c391", Description = "Registrer tid på aflæsning", GoTo = () => new EquipmentUnload.DetailsPage() },
				new ListItemModel { Id = "AFH", Name="Udstyr afhentet", Color = "#89c391", Description = "Registrer tid på afhentning", GoTo = () => new EquipmentLoad.DetailsPage() }
            };
        }
	}
}
