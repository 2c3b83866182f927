/*
 * Code-behind for a compiled-XAML form partial deriving from CustomFormPartial, whose constructor
 * only builds the XAML-declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.Models;

using TelleBex.XamarinApp.CustomControls;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssistantAndTimeAndIllnessReplacerAndRemarksFormPartial : CustomFormPartial
    {
        public AssistantAndTimeAndIllnessReplacerAndRemarksFormPartial()
        {
            // Builds the elements declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
	}
}
