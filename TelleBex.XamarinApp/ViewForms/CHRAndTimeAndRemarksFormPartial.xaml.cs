/*
 * Code-behind for a compiled XAML form section built on CustomFormPartial; it only loads the
 * markup-defined layout.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndRemarksFormPartial : CustomFormPartial
    {
        public CHRAndTimeAndRemarksFormPartial()
        {
            // Builds the controls declared in XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
