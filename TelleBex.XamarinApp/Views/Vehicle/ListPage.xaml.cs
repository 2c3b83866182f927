/*
 * Builds the vehicle menu page. Its binding context is a two-item list, and each item's GoTo
 * delegate constructs a new service or tanking details page every time it is invoked.
 */
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views.Vehicle.Service;
using TelleBex.XamarinApp.Views.Vehicle.Tanking;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Vehicle
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Bil";
            // Fully qualified type names are required here because both imported namespaces
            // declare a class named DetailsPage.
            BindingContext = new List<ListItemModel>()
            {
                new ListItemModel() {Id = "SRV", Name = "Service", Color = "#f0e27e", Description = "Registrer tidsforbrug til bilservice", GoTo = () => { return new Views.Vehicle.Service.DetailsPage(); }},
                new ListItemModel() {Id = "TNK", Name = "Tankning", Color = "#f0e27e", Description = "Registrer tidsforbrug til tankning", GoTo = () => { return new Views.Vehicle.Tanking.DetailsPage(); }}
            };
        }

        public override void OnNavigatedTo()
        {
            // Matches the colour given to both list items.
            MasterBindingContext.BackgroundColor = "#f0e27e";
        }
    }
}
