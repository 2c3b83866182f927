/*
 * Sets up the subtract-time/private details page: after its XAML loads, it gets a fixed title, a
 * new view model and a CHR-and-time form partial.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.SubtractTimeAndPrivate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so any title set in the XAML is replaced.
            Title = "Minus tid / privat";
            BindingContext = new SubtractTimeAndPrivateViewModel();
            Form = new CHRAndTimeFormPartial();
        }
    }
}
