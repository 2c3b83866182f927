/*
 * Code-behind for a XAML form section, derived from CustomFormPartial, that builds its compiled
 * layout when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerAndLowRateFormPartial : CustomControls.CustomFormPartial
    {
        public CHRAndTimeAndIllnessReplacerAndLowRateFormPartial()
        {
            // Creates the controls declared in the matching XAML; elements named there stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
