/*
 * Code-behind for an approval form partial view; the constructor only loads its XAML layout, which
 * is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewFormModels;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovalFormPartial : CustomFormPartial
    {
        public ApprovalFormPartial()
        {
            InitializeComponent();
        }
    }
}
