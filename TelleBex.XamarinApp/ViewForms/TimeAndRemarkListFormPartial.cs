/*
 * Code-behind for a XAML-defined form partial that only loads its compiled markup when
 * constructed.
 */
using TelleBex.XamarinApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeAndRemarkListFormPartial : CustomFormPartial
    {
        public TimeAndRemarkListFormPartial()
        {
            InitializeComponent();
        }
    }
}
