/*
 * Builds the visits menu, whose binding context is an array of seven ListItemModel entries. Each
 * entry has a short Id, a Danish name and description, a colour, and a GoTo factory that returns
 * the page for that visit type. No target page is created while the list is built. A page is
 * constructed only when something invokes an entry's GoTo. Some entries lead to a further list
 * page and others straight to a details form page.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms.Visits;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Visits
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        /////////////////////// CONSTRUCTORS //////////////////////////
        public ListPage()
        {
            InitializeComponent();

            Title = "Besøg";

            // The array itself is the binding context, so bindings in the XAML work against the
            // collection directly, and entries keep the order written here.
            BindingContext = new[]
            {
                new ListItemModel
                {
                    // Ids differ per entry, while all seven entries share the same Color string,
                    // so colour does not distinguish them.
                    Id = "AF",
                    Name = "Aflæs/afhent af udstyr og prøver",
                    Color = "#89c391",
                    Description = "Alt afhentning og aflæsning omkring udstyr og prøver",
                    GoTo = () =>
                    {
                        // GoTo is a lambda, so each call constructs a fresh page. The name
                        // resolves inside TelleBex.XamarinApp.Views.Visits, so this is the
                        // EquipmentAndSamples namespace's ListPage, not this class.
                        return new EquipmentAndSamples.ListPage();
                    }
                },
                new ListItemModel
                {
                    Id = "O/N",
                    Name = "Opsætning / Nedtagning",
                    Color = "#89c391",
                    Description = "Opsætning, nedtagning og klargøring af robotter",
                    GoTo = () =>
                    {
                        return new SetupAndDismantling.ListPage();
                    }
                },
                new ListItemModel
                {
                    Id = "PR",
                    Name = "Prøveudtagning",
                    Color = "#89c391",
                    Description = "Prøveudtagning på CHR og tid",
                    GoTo = () =>
                    {
                        // This entry, like TE, FOD and ENS, opens a DetailsPage directly instead
                        // of another list.
                        return new Sampling.DetailsPage();
                    }
                },
                new ListItemModel
                {
                    Id = "TE",
                    Name = "Tekniske problemer med anlægget",
                    Color = "#89c391",
                    Description = "Registrering af tid ved tekniske problemer",
                    GoTo = () =>
                    {
                        return new TechnicalProblemsWithPlant.DetailsPage();
                    }
                },
                new ListItemModel
                {
                    Id = "FO",
                    Name = "Forgæves besøg / Ændring af dato",
                    Color = "#89c391",
                    Description = "Hvis personen ikke er hjemme, eller er ordren ikke klar",
                    GoTo = () =>
                    {
                        // This entry, like AF and O/N, opens another ListPage, giving a second
                        // menu level.
                        return new VainVisitChangeOfDate.ListPage();
                    }
                },
                new ListItemModel
                {
                    Id = "FOD",
                    Name = "Foderanalyser (KMP)",
                    Color = "#89c391",
                    Description = "Registrering af KMP foderanalyser",
                    GoTo = () =>
                    {
                        return new FeedAnalyzes.DetailsPage();
                    }
                },
                new ListItemModel
                {
                    Id = "ENS",
                    Name = "Ensilageprøver mv. Eurofins",
                    Color = "#89c391",
                    Description = "Registrering af antal prøver på CHR",
                    GoTo = () =>
                    {
                        // This entry opens the silage-samples form page, whose title repeats this
                        // entry's Name text.
                        return new SilageSamples.DetailsPage();
                    }
                }
            };
        }
    }
}
