/*
 * Code-behind for a XAML-defined form section that derives from CustomFormPartial and only loads
 * its build-time-compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerAndRateFormPartial : CustomControls.CustomFormPartial
    {
		public CHRAndTimeAndIllnessReplacerAndRateFormPartial ()
		{
			// Builds the controls declared in the paired XAML; named elements stay null until this
			// runs.
			InitializeComponent ();
		}
	}
}
