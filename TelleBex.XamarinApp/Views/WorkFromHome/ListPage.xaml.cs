/*
 * Shows the work-from-home menu. An array of six list items becomes the page's binding context.
 * Each item pairs an Id, display text and a color with a factory that builds its target page.
 * Because the factories are lambdas, a target page is constructed only when its GoTo is invoked,
 * not when this list is built. On navigation, the page sets the master binding context's
 * background to the same color the items use.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.Views.WorkFromHome.VariousOnCHR;
using TelleBex.XamarinApp.Views.WorkFromHome.VariousOnAssistant;
using TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling;
using TelleBex.XamarinApp.Views.WorkFromHome.NotBillableOnCHRAtHome;
using TelleBex.XamarinApp.Views.WorkFromHome.MaintainEMMAndRobotBoxes;
using TelleBex.XamarinApp.Views.WorkFromHome.DnaTest;

namespace TelleBex.XamarinApp.Views.WorkFromHome
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Arbejder hjemme";
            // The menu is fixed at construction: the array is assigned once and not changed
            // afterwards in this class.
            BindingContext = new ListItemModel[]
            {
                new ListItemModel {
                    // The six Ids all differ. Five items open a details form page, while TIP opens
                    // a nested ListPage, adding a second menu level.
                    Id = "DCH",
                    Name = "Diverse rettelser på CHR",
                    Description = "Diverse tidsforbrug på CHR uden for kategori",
                    Color = "#d35943",
                    GoTo = () => new VariousOnCHR.DetailsPage()
                },
                new ListItemModel {
                    Id = "DAS",
                    Name = "Diverse på assistent",
                    Description = "Diverse tidsforbrug på assistent uden for kategori",
                    Color = "#d35943",
                    GoTo = () => new VariousOnAssistant.DetailsPage()
                },
                new ListItemModel {
                    Id = "TIP",
                    Name = "Telefonvejlening, Instruktion i prøveudtagning og registrering",
                    Description = "Hvis der er foretaget telefonvejledning eller instruktion",
                    Color = "#d35943",
                    GoTo = () => new TelephoneGuidanceAndSampling.ListPage()
                },
                new ListItemModel {
                    Id = "EF",
                    Name = "Ej fakturerbar på CHR hjemme",
                    Description = "CHR specifik arbejde hjemmefra",
                    Color = "#d35943",
                    GoTo = () => new NotBillableOnCHRAtHome.DetailsPage()
                },
                new ListItemModel {
                    Id = "VED",
                    Name = "Vedligehold EMM og Robotkasser",
                    Description = "Tid brugt på EMM og Robotkasse vedligeholdelse",
                    Color = "#d35943",
                    GoTo = () => new MaintainEMMAndRobotBoxes.DetailsPage()
                },
                new ListItemModel {
                    Id = "DNA",
                    Name = "DNA-test",
                    Color = "#d35943",
                    Description = "Indsamling af DNA-test",
                    GoTo = () => new DnaTest.DetailsPage()
                }
            };
        }

        /// <summary>
        /// Setting the color in this hook rather than in the constructor reapplies it whenever the
        /// hook fires, for example after returning from a page that set another color.
        /// </summary>
        public override void OnNavigatedTo()
        {
            // Uses the same hex string as every item's Color, so changing one without the others
            // would split the colors.
            MasterBindingContext.BackgroundColor = "#d35943";
        }
    }
}
