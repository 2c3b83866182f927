/*
 * Code-behind for an XAML-compiled form section derived from CustomFormPartial, whose constructor
 * only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerAndRemarksFormPartial : CustomControls.CustomFormPartial
    {
        public CHRAndTimeAndIllnessReplacerAndRemarksFormPartial()
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
