/*
 * Code-behind for a form section whose XAML is compiled at build time and loaded on construction.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssistantAndTimeAndRemarksFormPartial : CustomFormPartial
    {
        public AssistantAndTimeAndRemarksFormPartial()
        {
            // Without this call, the XAML-declared controls and named fields stay unset.
            InitializeComponent();
        }
    }
}
