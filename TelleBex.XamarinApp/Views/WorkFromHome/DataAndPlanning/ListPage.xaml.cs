/*
 * Menu page for the data and planning area. Its binding context is an array of two ListItemModel
 * entries. Both carry an id, a Danish name and description, the same colour and a GoTo factory for
 * the matching DetailsPage.
 */
#region Libraries
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning.Planning;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#endregion

namespace TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Data og planlægning";

            // A new page instance gets its own array, so nothing is shared between ListPage
            // instances.
            BindingContext = new[]
            {
                new ListItemModel {
                    // Each GoTo is a lambda, so a details page and its view model are built only
                    // when the delegate is invoked, not when the list is created.
                    Id = "DAT",
                    Name = "Dataudtræk og indlæsning",
                    Description = "Registrer tid på dataudtræk og indlæsning",
                    Color = "#d35943",
                    GoTo = () => new TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning.DataExtractionAndLoading.DetailsPage()
                },
                new ListItemModel {
                    Id = "PLA",
                    Name = "Planlægning",
                    Description = "Planlægning af ordre på CHR",
                    Color = "#d35943",
                    GoTo = () => new TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning.Planning.DetailsPage()
                }
            };
        }
    }
}
