/*
 * Code-behind for a CustomFormPartial subclass whose constructor only loads its compiled XAML
 * layout.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimeAndIllnessReplacerAndRemarksFormPartial : CustomFormPartial
	{
		public TimeAndIllnessReplacerAndRemarksFormPartial()
		{
			// Builds the controls declared in the paired XAML; named elements stay null until this
			// runs.
			InitializeComponent();
		}
	}
}
