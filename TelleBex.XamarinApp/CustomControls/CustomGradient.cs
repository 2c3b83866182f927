/*
 * Paints a vertical two-stop gradient behind its content, with FromColor at the top and ToColor, a
 * hex string, at the bottom. Both setters funnel into UpdateBackground, which replaces the whole
 * Background brush each time.
 */
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    /// <summary>
    /// A vertical gradient from FromColor to ToColor; ToColor takes a hex string.
    /// </summary>
    public class CustomGradient : ContentView
    {
        /// <summary>
        /// ToColor is bindable and rebuilds the brush through its change callback. Forms calls that
        /// callback only when the stored value actually changes.
        /// </summary>
        public static readonly BindableProperty ToColorProperty =
            BindableProperty.Create("ToColor", typeof(string), typeof(CustomGradient), "#ffffff", propertyChanged: ColorPropertyChanged);

        /// <summary>
        /// FromColor is a plain CLR property, not bindable, so it cannot be a binding target; its
        /// setter redraws directly.
        /// </summary>
        private Color _fromColor = Color.White;

        public Color FromColor
        {
            get { return _fromColor; }
            set
            {
                _fromColor = value;
                UpdateBackground();
            }
        }

        public string ToColor
        {
            get { return (string)GetValue(ToColorProperty); }
            set { SetValue(ToColorProperty, value); }
        }

        static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomGradient)bindable).UpdateBackground();
        }

        private void UpdateBackground()
        {
            // Points (0,0) and (0,1) are relative to the view's bounds, so colors vary only top to
            // bottom.
            Background = new LinearGradientBrush(new GradientStopCollection
            {
                new GradientStop(FromColor, 0),
                new GradientStop(Color.FromHex(ToColor), 1)
            }, new Point(0, 0), new Point(0, 1));
        }
    }
}
