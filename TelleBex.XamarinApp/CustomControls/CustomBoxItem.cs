/*
 * A framed list card built in code. A two-row grid holds a colored label beside a header in the
 * top row, and a description below. The bindable properties' change callbacks write values
 * straight into those labels. Each text label is shown only when its text is non-empty, so unset
 * parts take no space. The labels are built in the constructor, before any binding can fire a
 * callback that touches them.
 */
using System;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomBoxItem : Frame
    {
        /// <summary>
        /// These auto-properties keep their own values; the labels change only through the bindable
        /// properties below.
        /// </summary>
        public string Id { get; set; }
        public string Color { get; set; }
        public int ColorSize {get; set;}
        public string Header { get; set; }
        public string Description { get; set; }

         public static readonly BindableProperty IdProperty =
            BindableProperty.Create("Id", typeof(string), typeof(CustomBoxItem), "", BindingMode.TwoWay, propertyChanged: IdPropertyChanged);
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create("Color", typeof(string), typeof(CustomBoxItem), "", BindingMode.TwoWay, propertyChanged: ColorPropertyChanged);
        /// <summary>
        /// Typed as string with default "", unlike the int auto-property; the callback converts the
        /// value to a width.
        /// </summary>
        public static readonly BindableProperty ColorSizeProperty =
             BindableProperty.Create("ColorSize", typeof(string), typeof(CustomBoxItem), "", BindingMode.TwoWay, propertyChanged: ColorSizePropertyChanged);
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create("Header", typeof(string), typeof(CustomBoxItem), "", BindingMode.TwoWay, propertyChanged: HeaderPropertyChanged);
        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create("Description", typeof(string), typeof(CustomBoxItem), "", BindingMode.TwoWay, propertyChanged: DescriptionPropertyChanged);

        private Label lblColor{get;set;}
        private Label lblHeader{get;set;}
        private Label lblDescription{get;set;}
        

        public CustomBoxItem()
        {
            // The style comes from the application resources, so the card depends on the
            // "ListItemFrame" key being defined there.
            Style = (Style)Application.Current.Resources["ListItemFrame"];

            CreateGrid();
        }

        /// <summary>
        /// Text labels start empty and hidden. Every bindable default is "", so a callback runs
        /// only once a different value is set, and until then the labels stay hidden.
        /// </summary>
        private void CreateGrid()
        {
            Grid mainGrid = new Grid();
            // No gap between rows, so the description sits directly under the header.
            mainGrid.RowSpacing = 0;
            mainGrid.RowDefinitions.Add(
                new RowDefinition
                {
                    Height = new GridLength(1, GridUnitType.Auto)
                }
            );
            mainGrid.RowDefinitions.Add(
                new RowDefinition
                {
                    Height = new GridLength(1, GridUnitType.Auto)
                }
            );

            Grid colorAndHeaderGrid = new Grid();
            Grid.SetRow(colorAndHeaderGrid, 0);
            // An Auto column for the color label, then a star column so the header fills the rest
            // of the row.
            colorAndHeaderGrid.ColumnDefinitions.Add(
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Auto)
                }
            );
            colorAndHeaderGrid.ColumnDefinitions.Add(
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                }
            );

            lblColor = new Label();
            lblColor.Text = "";
            Grid.SetColumn(lblColor, 0);
            lblColor.Style = (Style)Application.Current.Resources["ListItemColor"];
            lblColor.IsVisible = false;

            lblHeader = new Label();
            lblHeader.Text = "";
            Grid.SetColumn(lblHeader, 1);
            lblHeader.Style = (Style)Application.Current.Resources["ListItemHeader"];
            lblHeader.IsVisible = false;

            colorAndHeaderGrid.Children.Add(lblColor);
            colorAndHeaderGrid.Children.Add(lblHeader);

            mainGrid.Children.Add(colorAndHeaderGrid);

            lblDescription = new Label();
            lblDescription.Text = "";
            lblDescription.Style = (Style)Application.Current.Resources["ListItemDescription"];
            lblDescription.IsVisible = false;
            Grid.SetRow(lblDescription, 1);
            mainGrid.Children.Add(lblDescription);

            Content = mainGrid;
        }

        static void IdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            // Id is shown as the color label's text, so the colored swatch is visible only when an
            // Id is set. A null Id becomes "" and hides it.
            var lblColor = ((CustomBoxItem)bindable).lblColor;
            lblColor.Text = newValue == null ? "" : newValue.ToString();
			lblColor.IsVisible = !string.IsNullOrEmpty(lblColor.Text);
        }

        /// <summary>
        /// Parses the value as a hex color string; a null value is passed on as an empty string.
        /// </summary>
        static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            ((CustomBoxItem)bindable).lblColor.BackgroundColor = Xamarin.Forms.Color.FromHex(newValue == null ? "" : newValue.ToString());
        }

        static void ColorSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            var item = ((CustomBoxItem)bindable);
            // An empty value falls back to a width of 32. Otherwise the value is converted to an
            // integer width, e.g. "48" gives 48.
            if(string.IsNullOrEmpty(newValue.ToString())){
                item.lblColor.WidthRequest = 32;
            }else{
                item.lblColor.WidthRequest = Convert.ToInt32(newValue);
            }
        }

        static void HeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            var lblHeader= ((CustomBoxItem)bindable).lblHeader;
            lblHeader.Text = newValue == null ? "" : newValue.ToString();
			lblHeader.IsVisible = !string.IsNullOrEmpty(lblHeader.Text);
        }

        static void DescriptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            var lblDescription = ((CustomBoxItem)bindable).lblDescription;
            lblDescription.Text = newValue == null ? "" : newValue.ToString();
			lblDescription.IsVisible = !string.IsNullOrEmpty(lblDescription.Text);
        }
    }
}
