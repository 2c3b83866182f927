/*
 * Gives pages access to the app's master page and its view model, and passes GoTo navigation on to
 * the master page. OnNavigatedTo is an empty hook that derived pages can override.
 */
using System.Threading.Tasks;
using TelleBex.XamarinApp.Views;
using TelleBex.XamarinApp.ViewModels;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.CustomControls
{
	public class CustomBasePage : ContentPage
	{
		public bool CanGoBackTo = true;

		public CustomBasePage () {}

		/// <summary>
		/// Casts on every read, so it throws if the application's main page is not a MasterPage.
		/// </summary>
		public MasterPage MasterPage{ get { return (MasterPage)Application.Current.MainPage; }}
		public MasterViewModel MasterBindingContext
		{
			get { return (MasterViewModel)MasterPage.BindingContext; }
			set { MasterPage.BindingContext = value; }
		}

		public virtual void OnNavigatedTo()
		{
		}

		public async Task GoTo(CustomContentPage contentPage, bool animate = true, bool invertDirection = false)
		{
			await MasterPage.GoTo(contentPage, animate, invertDirection, true);
		}
	}
}
