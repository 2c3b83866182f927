/*
 * Code-behind for a compiled-XAML form partial; its constructor only builds the layout declared in
 * the markup.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndLowRateFormPartial : CustomFormPartial
    {
        public CHRAndTimeAndLowRateFormPartial()
        {
            InitializeComponent();
        }
    }
}
