/*
 * Builds the "Diverse rettelser på CHR" page: it loads the compiled XAML, then binds a new
 * VariousOnCHRViewModel and assigns a remark-list form partial.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.ViewForms;

namespace TelleBex.XamarinApp.Views.WorkFromHome.VariousOnCHR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        public DetailsPage()
        {
            InitializeComponent();

            Title = "Diverse rettelser på CHR";
            // A fresh view model is made per page instance and is set after InitializeComponent,
            // so the XAML bindings resolve against it.
            BindingContext = new VariousOnCHRViewModel();
            Form = new CHRAndTimeAndIllnessReplacerAndRemarkListFormPartial();
        }
    }
}
