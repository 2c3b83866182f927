/*
 * Code-behind for a view whose XAML is compiled at build time and whose constructor only loads
 * that markup.
 */
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.ViewForms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CHRAndTimeAndIllnessReplacerFormPartial
    {
        #region Constructor

        public CHRAndTimeAndIllnessReplacerFormPartial()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }

        #endregion
    }
}
