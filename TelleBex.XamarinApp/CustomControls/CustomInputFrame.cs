/*
 * Frame that disables itself and fades to 40% opacity when IsInputEnabled is false, and returns to
 * full opacity when it is true.
 */
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    /// <summary>
    /// The frame around a field; the field inside takes input only while IsInputEnabled is true.
    /// </summary>
    public class CustomInputFrame : Frame
    {
        public static readonly BindableProperty IsInputEnabledProperty =
            BindableProperty.Create("IsInputEnabled", typeof(bool), typeof(CustomInputFrame), true, propertyChanged: IsInputEnabledPropertyChanged);

        public bool IsInputEnabled
        {
            get { return (bool)GetValue(IsInputEnabledProperty); }
            set { SetValue(IsInputEnabledProperty, value); }
        }

        static void IsInputEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var frame = (CustomInputFrame)bindable;
            frame.IsEnabled = (bool)newValue;
            // The default is true, so the frame starts enabled and opaque without this callback
            // ever running.
            frame.Opacity = (bool)newValue ? 1 : 0.4;
        }
    }
}
