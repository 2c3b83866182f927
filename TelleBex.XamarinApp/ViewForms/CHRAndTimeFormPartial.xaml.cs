/*
 * Code-behind for a XAML form partial whose constructor just loads its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CHRAndTimeFormPartial : CustomControls.CustomFormPartial
	{
		public CHRAndTimeFormPartial()
		{
			// Must run first, or elements named in the XAML stay null.
			InitializeComponent();
		}
	}
}
