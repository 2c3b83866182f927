/*
 * Code-behind for a XAML-compiled form partial, whose constructor just loads the markup's
 * controls.
 */
using TelleBex.XamarinApp.CustomControls;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChrAndTrainingAndGuidanceFormPartial : CustomFormPartial
    {
        public ChrAndTrainingAndGuidanceFormPartial()
        {
            // Builds the controls declared in the paired XAML, so named elements stay null until
            // it runs.
            InitializeComponent();
        }
    }
}
