/*
 * Caption label that fades to 40% opacity while IsInputEnabled is false. Unlike CustomInputFrame,
 * it changes only opacity and not IsEnabled.
 */
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    /// <summary>
    /// A field's caption; it greys out while its field is disabled.
    /// </summary>
    public class CustomInputLabel : Label
    {
        public static readonly BindableProperty IsInputEnabledProperty =
            BindableProperty.Create("IsInputEnabled", typeof(bool), typeof(CustomInputLabel), true, propertyChanged: IsInputEnabledPropertyChanged);

        public bool IsInputEnabled
        {
            get { return (bool)GetValue(IsInputEnabledProperty); }
            set { SetValue(IsInputEnabledProperty, value); }
        }

        /// <summary>
        /// The default of true leaves the label fully opaque until a false value arrives.
        /// </summary>
        static void IsInputEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomInputLabel)bindable).Opacity = (bool)newValue ? 1 : 0.4;
        }
    }
}
