/*
 * Sets up the planning details page. It compiles its XAML, sets the title, binds a new
 * PlanningViewModel and reuses the CHRAndTimeFormPartial form that the data extraction and loading
 * page also uses.
 */
#region Libraries
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#endregion

namespace TelleBex.XamarinApp.Views.WorkFromHome.DataAndPlanning.Planning
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Planlægning";
            BindingContext = new PlanningViewModel();

            Form = new CHRAndTimeFormPartial();
        }
    }
}
