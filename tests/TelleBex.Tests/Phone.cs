using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Microsoft.AspNetCore.Builder;
using TelleBex.Stubs.Server;
using TelleBex.XamarinApp.Droid;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    /// <summary>
    /// Starts the server stand-in and the app as the launcher does, and drives the app on the main
    /// thread as a person would.
    /// </summary>
    public static class Phone
    {
        private static WebApplication _server;
        private static MainActivity _activity;

        public static StandInStore Server => ServerStandIn.StoreOf(_server);

        public static MasterPage Master => (MasterPage)Application.Current.MainPage;

        public static MasterViewModel Shell => (MasterViewModel)Master.BindingContext;

        /// <summary>
        /// A fresh server stand-in on a free loopback port, then the app pointed at it.
        /// </summary>
        public static async Task<MainActivity> StartAsync()
        {
            if (_server != null)
                await _server.DisposeAsync();
            _server = ServerStandIn.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await _server.StartAsync();
            Environment.SetEnvironmentVariable(ActivityLauncher.ServerSetting, _server.Urls.First() + "/");
            return Start();
        }

        public static MainActivity Start() => _activity = (MainActivity)ActivityLauncher.Start(typeof(MainActivity).Assembly);

        public static Task BackAsync() => OnMain(() => _activity.OnBackPressed());

        public static Task<T> OnMain<T>(Func<T> function) => MainThread.InvokeAsync(function);

        public static Task OnMain(Action action) => MainThread.InvokeAsync(() => { action(); return true; });

        /// <summary>
        /// The elements on screen: the top modal page, else the page the master page shows.
        /// </summary>
        public static IEnumerable<Element> Shown()
        {
            var modal = Master.Navigation.ModalStack.LastOrDefault();
            Element content = modal != null ? ((ContentPage)modal).Content : Master.CurrentPage.Content;
            return new[] { content }.Concat(content.Descendants());
        }

        /// <summary>
        /// Waits until probe, run on the main thread, gives a value other than null or false.
        /// </summary>
        public static async Task<T> WaitFor<T>(Func<T> probe, string what, int seconds = 15)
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

        public static Task<T> WaitForPage<T>() where T : Page
            => WaitFor(() => Master.CurrentPage as T, typeof(T).FullName);

        public static async Task Type(string placeholder, string text)
        {
            var field = await WaitForShown<InputView>(v => v.IsEnabled && v.Placeholder == placeholder, placeholder);
            await OnMain(() => field.Text = text);
        }

        public static async Task Press(string text)
        {
            var button = await WaitForShown<Button>(b => b.Text == text && b.IsEnabled && b.IsVisible, "an enabled button " + text);
            await OnMain(() => button.SendClicked());
        }

        /// <summary>
        /// Chooses the list item with that name (a tile, a menu entry or a vehicle).
        /// </summary>
        public static async Task Choose(string name)
        {
            var (list, item) = await WaitFor(() => Shown().OfType<ListView>()
                .SelectMany(l => (l.ItemsSource ?? new object[0]).Cast<object>().Select(i => (list: l, item: i)))
                .FirstOrDefault(p => NameOf(p.item) == name), "list item " + name);
            await OnMain(() => list.SelectedItem = item);
        }

        private static string NameOf(object item)
        {
            switch (item)
            {
                case ListItemModel model: return model.Name;
                case Base.Models.VehicleModel vehicle: return vehicle.Name;
                case Page page: return page.Title;
                default: return null;
            }
        }

        public static async Task SignInAsync(string user, string password)
        {
            await WaitForPage<LoginPage>();
            await Type("Angiv brugernavn", user);
            await Type("Angiv adgangskode", password);
            await Press("Log ind");
        }

        /// <summary>
        /// Signs in as anna, who has two vehicles, and chooses the first one.
        /// </summary>
        public static async Task<RootListPage> StartOnFrontPageAsync()
        {
            await StartAsync();
            await SignInAsync("anna", "hemmelig1");
            await WaitForPage<VehiclesListPage>();
            await Choose("Varevogn BX 12 345");
            return await WaitForPage<RootListPage>();
        }

        /// <summary>
        /// The toast the master page shows, once it shows one.
        /// </summary>
        public static Task<string> ToastAsync() => WaitFor(() => Shell.MessageIsVisible ? Shell.Message : null, "a toast");

        /// <summary>
        /// The text of every label shown, spans joined.
        /// </summary>
        public static Task<List<string>> TextsAsync() => OnMain(() => Shown().OfType<Label>()
            .Select(l => l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text).ToList());
    }
}
