/*
 * Xamarin.Forms view that creates its own EventListModel and reloads its events whenever the day
 * picker changes. Picker text "Sidste dag" sets the model's Days to 1 and "Sidste tre dage" sets
 * it to 3; any other option keeps the previous Days. After Days is set, InitializeEventsAsync
 * runs. The approve button calls ApproveAllEvents on the same model.
 */
using TelleBex.XamarinApp.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views.Approval
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsEventListPage : ContentView
    {

        public async void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;

            string option = picker.SelectedItem.ToString();

            await LoadData(option);
        }

        public async void OnApproveButtonClicked(object sender, EventArgs e)
        {

            // The type check makes this a no-op if the binding context has been replaced by
            // something else.
            if (this.BindingContext is EventListModel cvm)
            {
                await cvm.ApproveAllEvents();
            }
        }

        private async Task LoadData(string option)
        {
            if (this.BindingContext is EventListModel cvm)
            {
                switch (option)
                {
                    case "Sidste dag":
                        cvm.Days = 1;
                        break;
                    case "Sidste tre dage":
                        cvm.Days = 3;
                        break;
                }

                await cvm.InitializeEventsAsync();
            }
        }

        private void OnIconLabelTapped(object sender, System.EventArgs e)
        {
            DayPicker?.Focus();
        }

        public DetailsEventListPage()
        {
            InitializeComponent();

            this.BindingContext = new EventListModel();

            // Starts the first load with Days set to 1; the call is not awaited, so loading
            // continues after construction.
            LoadData("Sidste dag");
        }
    }
}
