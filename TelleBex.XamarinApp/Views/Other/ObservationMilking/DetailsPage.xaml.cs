/*
 * Sets up the milking observation details page by loading the compiled XAML, setting the title,
 * binding a new observation view model and attaching the CHR, time and remarks form partial.
 */
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Other.ObservationMilking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            
            this.Title = "Observation malkning";
            this.BindingContext = new ObservationMilkingViewModel();

            this.Form = new CHRAndTimeAndRemarksFormPartial();
        }
    }
}
