using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomFormPage : CustomBasePage
    {
        private CustomFormPartial _form;

        /// <summary>
        /// The partial goes into the page's Content above the Send button, so it inherits the
        /// page's BindingContext wherever MasterPage moves that Content.
        /// </summary>
        public CustomFormPartial Form
        {
            get { return _form; }
            set
            {
                _form = value;
                ((Layout<View>)Content).Children.Insert(0, _form);
            }
        }
    }
}
