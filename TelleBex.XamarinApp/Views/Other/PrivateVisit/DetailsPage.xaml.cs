/*
 * Sets up the private visit details page by loading the compiled XAML, setting the title, binding
 * a new private visit view model and attaching the CHR-and-time form partial.
 */
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.PrivateVisit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            this.Title = "Privat besøg";
            this.BindingContext = new PrivateVisitViewModel();

            this.Form = new CHRAndTimeFormPartial();
        }
    }
}
