/*
 * Shows a menu page whose binding context is a fixed array of two list items: telephone guidance
 * and instruction, and feed sampling. Each item holds an id, name, description, colour and a GoTo
 * delegate that builds a new details page each time it is called.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.Sampling;
using TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.TelephoneGuidanceAndInstruction;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        public ListPage()
        {
            InitializeComponent();
            Title = "Telefonvejlening, Instruktion i prøveudtagning og registrering";
            // The first item takes its name from TelephoneGuidanceAndInstructionViewModel.Title.
            // Both target pages are called DetailsPage and both namespaces are imported, so the
            // plain name would be ambiguous and must be fully qualified.
            BindingContext = new ListItemModel[]
            {
                new ListItemModel { Id = "TLF", Name = TelephoneGuidanceAndInstructionViewModel.Title, Description = "For vejledning pr. telefon, mail eller anden kommunikation", Color = "#d35943", GoTo = () => new TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.TelephoneGuidanceAndInstruction.DetailsPage() },
                new ListItemModel { Id = "PRØ", Name = "Udtagning af foderprøver", Description = "Prøveudtagning af råvare, grovfoder eller fuldfoder", Color = "#d35943", GoTo = () => new TelleBex.XamarinApp.Views.WorkFromHome.TelephoneGuidanceAndSampling.Sampling.DetailsPage() }
            };
        }
    }
}
