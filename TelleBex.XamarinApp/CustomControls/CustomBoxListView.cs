/*
 * On selection, a ListItemModel row runs its Action and then, if it has a page factory, navigates
 * forward to the page it builds. A CustomBasePage row navigates back to that page.
 */
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
    public class CustomBoxListView : ListView
    {
        public CustomBoxListView()
        {
            Margin = new Thickness(0, 5, 0, 5);
            HasUnevenRows = true;
            SeparatorVisibility = SeparatorVisibility.None;
            ItemSelected += CustomBoxListView_ItemSelected;
            BackgroundColor = Color.Transparent;
        }

        private async void CustomBoxListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if(SelectedItem is ListItemModel){
                var item = (ListItemModel)SelectedItem;
                item.Action?.Invoke();
                if(item.GoTo != null){
                    await ((MasterPage)Application.Current.MainPage).GoTo(item.GoTo(), true, false, true);
                }
            }else if(SelectedItem is CustomBasePage){
                var item = (CustomBasePage)SelectedItem;
                item.MasterPage.GoBackTo(item);
            }
            // Clearing the selection lets the same row be tapped again; the resulting null
            // selection event matches neither branch.
            SelectedItem = null;
        }
    }
}
