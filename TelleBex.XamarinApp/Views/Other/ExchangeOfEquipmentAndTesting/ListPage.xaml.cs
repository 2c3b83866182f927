/*
 * Builds the menu page for equipment exchange and testing. After loading the compiled XAML and
 * setting the title, it binds a list of two entries. Each entry holds an id, a name, a
 * description, a colour and a factory that creates its details page.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.AnnualTestingOfEquipment;
using TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.ExchangeOfEquipment;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();

            this.Title = "Udveksling af udstyr + afprøvning";
            // The list itself is the binding context. It is built once here and is not changed
            // afterwards.
            this.BindingContext = new List<ListItemModel>()
            {
                new ListItemModel
                {
                    // Both imported namespaces contain a class named DetailsPage, so the GoTo
                    // factories use fully qualified names to avoid ambiguity. A page is
                    // constructed only when its delegate is invoked.
                    Id = "UDV",
                    Name = "Udveksling af udstyr",
                    Color = "#b4cd53",
                    Description = "Udveksling af udstyr med assistent",
                    GoTo = () => new TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.ExchangeOfEquipment.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "ÅRL",
                    Name = "Årlig afprøvning af udstyr",
                    Description = "Registrer tid for årlig afprøvning",
                    Color = "#b4cd53",
                    GoTo = () => new TelleBex.XamarinApp.Views.Other.ExchangeOfEquipmentAndTesting.AnnualTestingOfEquipment.DetailsPage()
                },
            };
        }
    }
}
