/*
 * XAML-compiled CustomFormPartial whose code only builds its markup-defined layout when
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndNumberOfSamplesAndRemarksFormPartial : CustomControls.CustomFormPartial
    {
        #region Constructor

        public CHRAndNumberOfSamplesAndRemarksFormPartial()
        {
            // Named elements from the XAML stay null until this call runs.
            InitializeComponent();
        }

        #endregion
    }
}
