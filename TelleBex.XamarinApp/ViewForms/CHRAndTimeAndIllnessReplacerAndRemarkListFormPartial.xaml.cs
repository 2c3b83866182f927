/*
 * Code-behind for a form partial laid out in XAML, whose constructor only builds the XAML-declared
 * content.
 */
using TelleBex.Base;
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerAndRemarkListFormPartial : CustomFormPartial
    {
        public CHRAndTimeAndIllnessReplacerAndRemarkListFormPartial()
        {
            // Creates the controls declared in the paired XAML file, compiled ahead of time
            // because of the XamlCompilation attribute.
            InitializeComponent();
        }
    }
}
