/*
 * Android launcher activity: initialises Xamarin.Forms, loads the shared App, and routes the back
 * button to the top modal page when that page can handle it.
 */
using Android.App;
using Android.OS;
using TelleBex.XamarinApp.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace TelleBex.XamarinApp.Droid
{
    [Activity(Label = "TelleBex", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        public override async void OnBackPressed()
        {
            // A popup that handles the back button itself gets the press first.
            var modalStack = Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack;
            // Only the topmost modal page is asked. If there are no modals, the top one lacks
            // IHandleBackButton, or it answers false, the default back handling runs.
            if (modalStack.Count > 0 && modalStack[modalStack.Count - 1] is IHandleBackButton handler && await handler.HandleBackButtonAsync())
                return;

            base.OnBackPressed();
        }
    }
}
