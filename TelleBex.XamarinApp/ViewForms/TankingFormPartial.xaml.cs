/*
 * Code-behind that builds a XAML-declared CustomFormPartial, with its markup compiled at build
 * time.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TankingFormPartial : CustomFormPartial
    {
        public TankingFormPartial()
        {
            // Creates the controls declared in the paired XAML; named element fields stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
