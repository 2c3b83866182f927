/*
 * Menu page for setup and dismantling: its binding context is an array of two ListItemModel
 * entries, each holding an id, name, colour, description and a GoTo factory for the details page
 * that the entry opens.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits.SetupAndDismantling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Opsætning og nedtagning";
            // The array itself is the binding context, so the XAML binds straight to these entries
            // instead of to a view model.
            BindingContext = new ListItemModel[]
            {
                new ListItemModel()
                {
                    Id = "AFL",
                    Name = "Opsætning / nedtagning",
                    Color= "#89c391",
                    Description = "Generelt opsætning eller nedtagning af udstyr",
                    GoTo = () =>
                    {
                        // GoTo is a lambda, so each call builds a new details page rather than
                        // reusing one made up front; the full namespace is needed because both
                        // target classes are named DetailsPage.
                        return new TelleBex.XamarinApp.Views.Visits.SetupAndDismantling.SetupAndDismantling.DetailsPage();
                    }
                },
                new ListItemModel()
                {
                    Id = "AFH",
                    Name = "Klargøring af udstyr (robotter)",
                    Description = "Tid brug på klargøring af robot udstyr",
                    Color= "#89c391",
                    GoTo = () =>
                    {
                        // Same pattern as the first entry, pointing to the robot equipment
                        // preparation details page.
                        return new TelleBex.XamarinApp.Views.Visits.SetupAndDismantling.EquipmentPreparationRobots.DetailsPage();
                    }
                }

            };
        }
    }
}
