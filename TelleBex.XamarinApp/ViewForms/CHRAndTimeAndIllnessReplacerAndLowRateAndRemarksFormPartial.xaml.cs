/*
 * Code-behind for a XAML-defined form section derived from CustomFormPartial, whose markup is
 * compiled at build time and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.CustomControls;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormPartial : CustomFormPartial
    {
        public CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormPartial()
        {
            // Builds the controls declared in the companion XAML, so named elements stay null
            // until this call runs.
            InitializeComponent();
        }
    }
}
