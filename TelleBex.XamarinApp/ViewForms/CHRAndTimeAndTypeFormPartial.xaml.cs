/*
 * Code-behind for a view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndTypeFormPartial : CustomControls.CustomFormPartial
    {
        public CHRAndTimeAndTypeFormPartial()
        {
            // Builds the controls declared in the XAML; without it they are never created.
            InitializeComponent();
        }
    }
}
