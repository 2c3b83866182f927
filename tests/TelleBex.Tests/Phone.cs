using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using TelleBex.XamarinApp.Droid;
using TelleBex.XamarinApp.ViewModels;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    /// <summary>
    /// Starts the app as the launcher does and drives it on the main thread, as a person would.
    /// </summary>
    public static class Phone
    {
        public static MainActivity Start() => (MainActivity)ActivityLauncher.Start(typeof(MainActivity).Assembly);

        public static MasterPage Master => (MasterPage)Application.Current.MainPage;

        public static MasterViewModel Shell => (MasterViewModel)Master.BindingContext;

        public static Task<T> OnMain<T>(Func<T> function) => MainThread.InvokeAsync(function);

        public static Task OnMain(Action action) => MainThread.InvokeAsync(() => { action(); return true; });

        /// <summary>
        /// The elements of the page on screen.
        /// </summary>
        public static IEnumerable<Element> Shown()
        {
            var content = Master.CurrentPage.Content;
            return new Element[] { content }.Concat(content.Descendants());
        }

        /// <summary>
        /// Waits until probe, run on the main thread, gives a value other than null or false.
        /// </summary>
        public static async Task<T> WaitFor<T>(Func<T> probe, string what, int seconds = 10)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                var value = await OnMain(probe);
                if (value != null && !(value is bool b && !b))
                    return value;
                if (DateTime.UtcNow > until)
                    throw new Xunit.Sdk.XunitException("Timed out waiting for " + what);
                await Task.Delay(50);
            }
        }

        public static Task<T> WaitForShown<T>(Func<T, bool> match, string what) where T : Element
            => WaitFor(() => Shown().OfType<T>().FirstOrDefault(match), what);
    }
}
