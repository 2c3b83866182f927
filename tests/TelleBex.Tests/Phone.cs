using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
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
        private static StringWriter _printed = new StringWriter();

        /// <summary>
        /// What the launcher and the stand-ins printed since the app started: alerts, addresses.
        /// </summary>
        public static string Printed => _printed.ToString();

        public static StandInStore Server => ServerStandIn.StoreOf(_server);

        public static StandInData ServerData => (StandInData)_server.Services.GetService(typeof(StandInData));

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
            _printed = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(_printed));
            return Start();
        }

        public static Task StopServerAsync() => _server.StopAsync();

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
            => WaitFor(() => Shown().OfType<T>().FirstOrDefault(e => IsVisible(e) && match(e)), what);

        /// <summary>
        /// Whether the element and every element around it are visible.
        /// </summary>
        public static bool IsVisible(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        public static async Task<T> WaitForPage<T>() where T : Page
        {
            var page = await WaitFor(() => Master.CurrentPage as T, typeof(T).FullName);
            await SettleAsync();
            return page;
        }

        /// <summary>
        /// Waits until the master page's slide between two pages has ended.
        /// </summary>
        public static async Task SettleAsync()
        {
            var placeholders = new[] { "StackPlaceholder1", "StackPlaceholder2" }.Select(n => Master.FindByName<StackLayout>(n)).ToList();
            for (var quiet = 0; quiet < 2; quiet++)
            {
                await WaitFor(() => !placeholders.Any(p => p.AnimationIsRunning("TranslateTo")), "the slide to end");
                await Task.Delay(50);
            }
        }

        public static async Task Type(string placeholder, string text)
        {
            var field = await WaitForShown<InputView>(v => v.IsEnabled && v.Placeholder == placeholder, placeholder);
            await OnMain(() => field.Text = text);
        }

        public static async Task Press(string text)
        {
            var button = await WaitFor(() => Shown().Concat(Master.Descendants()).OfType<Button>()
                .FirstOrDefault(b => b.Text == text && b.IsEnabled && IsVisible(b)), "an enabled button " + text);
            await OnMain(() => button.SendClicked());
        }

        /// <summary>
        /// Chooses the list item with that name (a tile, a menu entry or a vehicle).
        /// </summary>
        public static async Task Choose(string name)
        {
            var choice = await WaitFor(() => Shown().Concat(Master.Descendants()).OfType<ListView>().Where(IsVisible)
                .SelectMany(l => (l.ItemsSource ?? new object[0]).Cast<object>().Select(i => Tuple.Create(l, i)))
                .FirstOrDefault(p => NameOf(p.Item2) == name), "list item " + name);
            await OnMain(() => choice.Item1.SelectedItem = choice.Item2);
            // The list lets go of the item once the page it opens is in place.
            await WaitFor(() => choice.Item1.SelectedItem == null, "the list to let go of " + name);
            await SettleAsync();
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

        public static async Task ChooseInMenu(string name)
        {
            await OnMain(() => Shell.ToggleMenuPageView.Execute(null));
            await Choose(name);
        }

        /// <summary>
        /// Stores another vehicle on the signed-in user, through the app's own state.
        /// </summary>
        public static Task StoreVehicleAsync(string vehicleId) => OnMain(() =>
        {
            var user = Shell.User;
            user.VehicleId = vehicleId;
            Shell.SetState("user", user);
        });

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
        public static async Task<MainActivity> StartOnFrontPageAsync()
        {
            await StartAsync();
            await SignInAsync("anna", "hemmelig1");
            await WaitForPage<VehiclesListPage>();
            await Choose("Varevogn BX 12 345");
            await WaitForPage<RootListPage>();
            return _activity;
        }

        /// <summary>
        /// Presses the button and gives the first toast the master page raises after it, with its
        /// colour. Recorded from the change event, so a toast that an older delay clears at once
        /// is not missed.
        /// </summary>
        public static async Task<(string Text, Color Color)> PressForToastAsync(string button)
        {
            var shell = await OnMain(() => Shell);
            var toast = new TaskCompletionSource<(string, Color)>(TaskCreationOptions.RunContinuationsAsynchronously);
            PropertyChangedEventHandler record = (sender, e) =>
            {
                if (e.PropertyName == "Message" && !string.IsNullOrEmpty(shell.Message))
                    toast.TrySetResult((shell.Message, shell.MessageColor));
            };
            await OnMain(() => shell.PropertyChanged += record);
            try
            {
                await Press(button);
                if (await Task.WhenAny(toast.Task, Task.Delay(TimeSpan.FromSeconds(15))) != toast.Task)
                    throw new Xunit.Sdk.XunitException("Timed out waiting for a toast after " + button);
                return await toast.Task;
            }
            finally
            {
                await OnMain(() => shell.PropertyChanged -= record);
            }
        }

        /// <summary>
        /// The text of every label shown, spans joined.
        /// </summary>
        public static Task<List<string>> TextsAsync() => OnMain(() => Shown().OfType<Label>()
            .Select(l => l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text).ToList());
    }
}
