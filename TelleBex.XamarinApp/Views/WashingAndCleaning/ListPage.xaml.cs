/*
 * Presents a two-entry menu page whose binding context is an array of ListItemModel. Each entry
 * carries an id, a name, a description, a colour and a GoTo factory that builds its detail page.
 * On navigation to this page, the master background is set to the same colour the entries use.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WashingAndCleaning
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();

            Title = "Vask og Rengøring / Ventetid";

            BindingContext =
                new[]
                {
                    new ListItemModel
                    {
                        Id = "V/R",
                        Name = "Vask og rengøring/ventetid",
                        Description = "Har du foretaget en vask, en rengørning eller holdt og ventet ved en kunde pga. udstyr",
                        Color = "#a098c6",
                        GoTo = () => new WashingAndCleaningWaittime.DetailsPage()
                    },

                    new ListItemModel
                    {
                        Id = "M/U",
                        Name = "Udstyr ikke klar til afhentning",
                        Description = "Hvis du er ankommet til en lokation, hvor udstyret ikke er klar",
                        Color = "#a098c6",
                        GoTo = () => new EquipmentNotReadyForPickup.DetailsPage()
                    }
                };
        }

        public override void OnNavigatedTo()
        {
            MasterBindingContext.BackgroundColor = "#a098c6";
        }
    }
}
