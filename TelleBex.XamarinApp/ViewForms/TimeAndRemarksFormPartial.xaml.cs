/*
 * A form partial whose layout comes from XAML compiled at build time, with no added logic.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeAndRemarksFormPartial : CustomFormPartial
    {
        public TimeAndRemarksFormPartial()
        {
            // Builds the controls declared in the matching XAML, so they exist before anything
            // touches them.
            InitializeComponent();
        }
    }
}
