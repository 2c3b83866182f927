/*
 * Builds the "Diverse på assistent" page: it loads the compiled XAML, then binds a new
 * VariousOnAssistantViewModel and assigns a remark-list form partial.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using TelleBex.XamarinApp.ViewForms;


namespace TelleBex.XamarinApp.Views.WorkFromHome.VariousOnAssistant
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailsPage : CustomFormPage
	{
		public DetailsPage ()
		{
			InitializeComponent ();

            Title = "Diverse på assistent";
            BindingContext = new VariousOnAssistantViewModel();
            // This is the same form partial type as the VariousOnCHR page uses; only the title and
            // view model differ.
            Form = new CHRAndTimeAndIllnessReplacerAndRemarkListFormPartial();
        }
	}
}
