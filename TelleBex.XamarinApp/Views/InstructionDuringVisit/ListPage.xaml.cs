/*
 * Binds the page to an array of instruction entries offered during a visit, and sets the master
 * area's background when the page is navigated to. Each entry holds an id, display texts, a color
 * and a GoTo factory. Because GoTo is a lambda, a details page is built only when the factory is
 * invoked, not when this list is constructed. OnNavigatedTo reuses the entries' color for the
 * master background.
 */
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.Views.InstructionDuringVisit.InstructionInSamplingAndRegistration;
using TelleBex.XamarinApp.Views.InstructionDuringVisit.InstructionFarmer;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views.InstructionDuringVisit.AnimalRegistrationAssistance;

namespace TelleBex.XamarinApp.Views.InstructionDuringVisit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Instruktion (under et besøg)";
            // Each GoTo call creates a new details page, and each details page creates its own
            // view model, so no page or view model is reused between navigations.
            BindingContext = new[]
            {
                new ListItemModel
                {
                    Id = "INS",
                    Name = "Instruktion i prøveudtagning og registrering",
                    Description = "Instruktion til kunde",
                    Color = "#84bcc5",
                    GoTo = () => new Views.InstructionDuringVisit.InstructionInSamplingAndRegistration.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "DYR",
                    Name = AnimalRegistrationAssistanceViewModel.Title,
                    Description = "Instruktion DMS/dyreregistrering",
                    Color = "#84bcc5",
                    GoTo = () => new Views.InstructionDuringVisit.AnimalRegistrationAssistance.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "DYR",
                    Name = "Oplæring og vejledning (landmand)",
                    Description = "Instruktion af landmand",
                    Color = "#84bcc5",
                    GoTo = () => new Views.InstructionDuringVisit.InstructionFarmer.DetailsPage()
                },
            };
        }

        public override void OnNavigatedTo()
        {
            // This hex value matches every entry's Color above, so changing the entries' color
            // means changing it here as well.
            this.MasterBindingContext.BackgroundColor = "#84bcc5";
        }
    }
}
