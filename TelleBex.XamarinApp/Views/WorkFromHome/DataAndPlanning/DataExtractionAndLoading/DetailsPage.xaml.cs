/*
 * Sets up the details page for data extraction and loading. It compiles its XAML, sets the Danish
 * title, binds a new DataExtractionAndLoadingViewModel and assigns a CHRAndTimeFormPartial as the
 * page's form.
 */
#region Libraries
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#endregion

namespace TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning.DataExtractionAndLoading
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Dataudtræk og indlæsning";
            BindingContext = new DataExtractionAndLoadingViewModel();

            // The planning details page uses the same form partial, so only the view model and
            // title tell the two pages apart.
            Form = new CHRAndTimeFormPartial();
        }
    }
}
