/*
 * Sets up the details page for maintaining EMM and robot boxes. It compiles its XAML, sets the
 * title and binds a new MaintainEMMAndRobotBoxesViewModel.
 */
#region Libraries
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewForms;
using TelleBex.XamarinApp.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#endregion

namespace TelleBex.XamarinApp.Views.WorkFromHome.MaintainEMMAndRobotBoxes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();
            Title = "Vedligehold EMM og Robotkasser";
            BindingContext = new MaintainEMMAndRobotBoxesViewModel();

            // Unlike the data and planning pages, this page uses TimeAndRemarkListFormPartial
            // rather than CHRAndTimeFormPartial.
            Form = new TimeAndRemarkListFormPartial();
        }
    }
}
