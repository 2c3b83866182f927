/*
 * Builds the "Andet" menu page: the constructor loads the XAML, then binds the page to a fixed
 * array of eight ListItemModel entries. Each entry carries a code, a display name, a description,
 * the same hex colour and a GoTo factory for its target page. Each GoTo creates its page only when
 * it is invoked, so no target page exists until an entry's factory is called, and each call yields
 * a new instance. When the page is navigated to, it sets the shared master background to the
 * colour all entries use.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            // The XAML is loaded first so that the Title and BindingContext set below are applied
            // to the already-built element tree.
            InitializeComponent();
            Title = "Andet";
            // The binding context is the array itself rather than a view model, so bindings in the
            // XAML resolve against this list of entries.
            BindingContext = new ListItemModel[] {
                new ListItemModel {
                    // The Id codes are all distinct three-letter strings in this list. Each
                    // entry's Name is a literal, except the "EJF" entry, which reads its name from
                    // the static NotBillableOnCHRViewModel.Title.
                    Id = "CHR",
                    Name = "Diverse på CHR til fakturering",
                    Color = "#b4cd53",
                    Description = "Fakturerbar diverse arbejde på CHR",
                    GoTo = () => new MiscellaneousOnCHRToInvoicing.DetailsPage()
                },
                new ListItemModel {
                    Id = "MIN",
                    Name = "Minus tid / Privat",
                    Description = "Fratræk tid som privat kørsler, eller andet minus tid",
                    Color = "#b4cd53",
                    GoTo = () => new SubtractTimeAndPrivate.DetailsPage()
                },
                new ListItemModel {
                    Id = "EJF",
                    Name = NotBillableOnCHRViewModel.Title,
                    Description = "Registrer ikke fakturerbar tid på CHR",
                    Color = "#b4cd53",
                    GoTo = () => new NotBillableOnCHR.DetailsPage()
                },
                new ListItemModel {
                    Id = "UDV",
                    Name = "Udveksling af udstyr + afprøvning",
                    Description = "Udveksling af udstyr eller årlig afprøvning af udstyr",
                    Color = "#b4cd53",
                    GoTo = () => new ExchangeOfEquipmentAndTesting.ListPage()
                },
                new ListItemModel {
                    Id = "PRI",
                    Name = "Privat besøg",
                    Description = "Noter et privat besøg",
                    Color = "#b4cd53",
                    GoTo = () => new PrivateVisit.DetailsPage()
                },
                new ListItemModel {
                    Id = "OBM",
                    Name = "Observation malkning",
                    Description = "Opret tid for observation til malkning",
                    Color = "#b4cd53",
                    GoTo = () => new ObservationMilking.DetailsPage()
                },
                new ListItemModel {
                    Id = "VNT",
                    Name = "Ventetid / Stop",
                    Description = "Opret ekstra ventetid og stop tid",
                    Color = "#b4cd53",
                    GoTo = () => new WaitTimeAndStop.DetailsPage()
                },
                new ListItemModel {
                    Id = "TRN",
                    Name = "Oplæring og vejledning",
                    Description = "Generel oplæring og vejledning",
                    Color = "#b4cd53",
                    GoTo = () => new TrainingAndGuidance.DetailsPage()
                }
            };
        }

        /// <summary>
        /// This overrides the base page's navigation hook. It sets the shared master binding
        /// context's background to the same hex value as every menu entry, so the surrounding
        /// chrome matches this section each time it is shown.
        /// </summary>
        public override void OnNavigatedTo()
        {
            MasterBindingContext.BackgroundColor = "#b4cd53";
        }
    }
}
