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
                var layout = (Layout<View>)Content;
                if (_form != null)
                    layout.Children.Remove(_form);
                _form = value;
                layout.Children.Insert(0, _form);
            }
        }
    }
}
