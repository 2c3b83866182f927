using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    public class JobTests
    {
        [Fact]
        public async Task SignInAcceptsTheRightPasswordOnly()
        {
            await Phone.StartAsync();
            await Phone.Type("Angiv brugernavn", "anna");
            var signIn = await Phone.WaitForShown<Button>(b => b.Text == "Log ind", "Log ind");
            // With only a user name typed the button stays disabled; a wrong password keeps the
            // login page up with its error text.
            Assert.False(await Phone.OnMain(() => signIn.IsEnabled));

            await Phone.Type("Angiv adgangskode", "forkert");
            await Phone.Press("Log ind");
            await Phone.WaitForShown<Label>(l => l.Text == "Forkert brugernavn eller adgangskode", "the wrong password text");
            Assert.IsType<LoginPage>(await Phone.OnMain(() => Phone.Master.CurrentPage));

            await Phone.Type("Angiv adgangskode", "hemmelig1");
            await Phone.Press("Log ind");
            await Phone.WaitForPage<VehiclesListPage>();
        }

        [Fact]
        public async Task ChoosingAVehicleStoresItAndAUserWithOneVehicleGoesStraightOn()
        {
            await Phone.StartAsync();
            await Phone.SignInAsync("anna", "hemmelig1");
            var list = await Phone.WaitForShown<ListView>(l => l.ItemsSource != null, "the vehicle list");
            var names = await Phone.OnMain(() => list.ItemsSource.Cast<Base.Models.VehicleModel>().Select(v => v.Name).ToList());
            // The first test user has two vehicles, listed in this order; choosing the second
            // stores "1002" on the signed-in user.
            Assert.Equal(new[] { "Varevogn BX 12 345", "Personbil CK 67 890" }, names);
            await Phone.Choose("Personbil CK 67 890");
            await Phone.WaitForPage<RootListPage>();
            Assert.Equal("1002", await Phone.OnMain(() => Phone.Shell.User.VehicleId));

            // StartAsync gives a fresh server and app, so the second user signs in from scratch
            // and, having one vehicle, skips the vehicle list.
            await Phone.StartAsync();
            await Phone.SignInAsync("bo", "hemmelig2");
            await Phone.WaitForPage<RootListPage>();
            Assert.Equal("2001", await Phone.OnMain(() => Phone.Shell.User.VehicleId));
        }

        [Fact]
        public async Task NavigationFollowsTheTilesTheTitleTrailBackAndHistory()
        {
            await Phone.StartOnFrontPageAsync();
            // The front page binds its list of tile models directly, so the tile names are read
            // from its BindingContext.
            var tiles = await Phone.OnMain(() => ((IEnumerable<ListItemModel>)Phone.Master.CurrentPage.BindingContext).Select(t => t.Name).ToList());
            Assert.Equal(8, tiles.Count);

            await Phone.Choose("Besøg");
            await Phone.Choose("Aflæs/afhent af udstyr og prøver");
            await Phone.Choose("Udstyr aflæsset");
            // The title is the trail of page names from "Forside" joined with " / "; back drops
            // its last part.
            await Phone.WaitFor(() => Phone.Shell.Title == "Forside / Besøg / Aflæs/afhent af udstyr og prøver / Udstyr aflæsset", "the title trail");

            await Phone.BackAsync();
            await Phone.WaitFor(() => Phone.Shell.Title == "Forside / Besøg / Aflæs/afhent af udstyr og prøver", "the trail after back");

            // The history view lists visited pages by title, so choosing "Forside" there both
            // returns to the front page and hides the view.
            await Phone.OnMain(() => Phone.Shell.ToggleHistoryPageView.Execute(null));
            await Phone.Choose("Forside");
            await Phone.WaitFor(() => Phone.Shell.Title == "Forside" && !Phone.Shell.ShowHistoryPageView, "the front page from the history");
            Assert.IsType<RootListPage>(await Phone.OnMain(() => Phone.Master.CurrentPage));
        }

        /// <summary>
        /// Every details page that a list reaches sends its registration.
        /// </summary>
        [Fact]
        public async Task EveryReachableFormSendsItsRegistration()
        {
            await Phone.StartOnFrontPageAsync();
            // Each queued entry is a path of names chosen from the front page; the "Godkendt" tile
            // is left out, its page being covered by ApprovalTests.
            var pending = new Queue<string[]>((await ItemNamesAsync()).Where(n => n != "Godkendt").Select(n => new[] { n }));
            var sent = new List<string>();
            var infoTypes = new Dictionary<string, int>();
            while (pending.Count > 0)
            {
                var path = pending.Dequeue();
                foreach (var name in path)
                    await Phone.Choose(name);
                // WaitFor treats null as not ready, so this waits for a page that has a title.
                var page = await Phone.WaitFor(() => Phone.Master.CurrentPage.Title == null ? null : Phone.Master.CurrentPage, "the page");
                // A page that is not a form is a list: each of its item names extends the path as
                // a new entry, and the walk returns to the front page before the next one.
                if (!(page is CustomFormPage))
                {
                    foreach (var name in await ItemNamesAsync())
                        pending.Enqueue(path.Concat(new[] { name }).ToArray());
                    await Phone.ChooseInMenu("Tilbage til forside");
                    await Phone.WaitForPage<RootListPage>();
                    continue;
                }

                var stored = Phone.Server.Registrations.Count;
                // A lone minus sign is no number yet: every number field rejects it.
                var numbers = await Phone.OnMain(() => Phone.Shown().OfType<Entry>()
                    .Where(f => Phone.IsVisible(f) && f.IsEnabled && NumberFields.Contains(f.Placeholder)).ToList());
                foreach (var field in numbers)
                    Assert.Equal("", await Phone.OnMain(() => { field.Text = "-"; return field.Text; }));
                await FillAsync();
                var (toast, color) = await Phone.PressForToastAsync("Send");
                // The green colour marks success; on failure the message names the path and the
                // toast text.
                Assert.True(color == Color.FromHex("#1dbf1d"), string.Join(" / ", path) + ": " + toast);
                var registration = Phone.Server.Registrations.Last();
                Assert.Equal(stored + 1, Phone.Server.Registrations.Count);
                Assert.False(string.IsNullOrEmpty((string)registration.Body["FunctionType"]), toast);
                Assert.False(string.IsNullOrEmpty((string)registration.Body["TorvivioMessage"]), toast);
                await Phone.WaitForPage<RootListPage>();
                // RemoveMessage clears the shown toast before the next path starts.
                await Phone.OnMain(() => Phone.Shell.RemoveMessage.Execute(null));
                sent.Add(string.Join(" / ", path));
                // Keyed by the path's last name, so a later path ending in the same name
                // overwrites the entry.
                infoTypes[path.Last()] = (int)Phone.Server.Logs.Last().Body["InfoType"];
            }

            // 38 forms were reached and sent over the whole walk.
            Assert.Equal(38, sent.Count);
            // Equipment unloaded and equipment picked up are registered alike.
            Assert.Equal(infoTypes["Udstyr afhentet"], infoTypes["Udstyr aflæsset"]);
        }

        [Fact]
        public async Task ASendTheServerRefusesShowsTheErrorToast()
        {
            await Phone.StartOnFrontPageAsync();
            // The vehicle now stands on another user with the server.
            await Phone.StoreVehicleAsync("2001");
            await Phone.Choose("Bil");
            await Phone.Choose("Service");
            await FillAsync();
            var toast = await Phone.PressForToastAsync("Send");

            Assert.StartsWith("Der skete en fejl", toast.Text);
            Assert.Equal(Color.FromHex("#bf1d1d"), toast.Color);
            Assert.Empty(Phone.Server.Registrations);
        }

        [Fact]
        public async Task KnownCHRAndAssistantNumbersShowTheirInfo()
        {
            await Phone.StartOnFrontPageAsync();
            await Phone.Choose("Møder, kurser og special opgaver");
            await Phone.Choose("BELNEBEX diverse nyudvikling på assistent");
            await Phone.Type("Angiv assistent", "9001");
            await Phone.WaitForShown<CustomInfoLabel>(l => !string.IsNullOrEmpty(l.Text), "the assistant's info");

            await Phone.ChooseInMenu("Tilbage til forside");
            await Phone.Choose("Besøg");
            await Phone.Choose("Prøveudtagning");
            await Phone.Type("Angiv CHR", "99999");
            // No info label may appear for an unknown CHR; WaitFor can only wait for something to
            // show, so a fixed pause gives the lookup time before its absence is checked.
            await Task.Delay(500);
            Assert.Empty(await Phone.OnMain(() => Phone.Shown().OfType<CustomInfoLabel>().Where(Phone.IsVisible).ToList()));
            await Phone.Type("Angiv CHR", "12345");
            var info = await Phone.WaitForShown<CustomInfoLabel>(l => !string.IsNullOrEmpty(l.Text), "the CHR's info");
            Assert.StartsWith("Hansens Gård", await Phone.OnMain(() => info.Text));
        }

        /// <summary>
        /// Placeholders of the numeric entries; the walk checks that each of them rejects a lone
        /// "-".
        /// </summary>
        private static readonly string[] NumberFields = { "Angiv tid", "Angiv antal", "Angiv liter", "Angiv km" };

        private static Task<List<string>> ItemNamesAsync() => Phone.OnMain(() =>
            Phone.Shown().OfType<ListView>().SelectMany(l => l.ItemsSource.Cast<ListItemModel>()).Select(i => i.Name).ToList());

        /// <summary>
        /// Fills every field the form shows as a person would: the last choice of each list, the
        /// first of each row of choice buttons, then the entries and remarks.
        /// </summary>
        private static async Task FillAsync()
        {
            // Values keyed by entry placeholder; a visible entry whose placeholder is missing here
            // makes the indexer throw KeyNotFoundException and fails the test.
            var values = new Dictionary<string, string>
            {
                ["Angiv CHR"] = "12345", ["Angiv tid"] = "30", ["Angiv assistent"] = "9001", ["Angiv antal"] = "3",
                ["Angiv liter"] = "40", ["Angiv km"] = "120450", ["Angiv sted (Tankst./by)"] = "Vejle", ["Angiv kort type"] = "Visa",
            };
            await Phone.OnMain(() =>
            {
                foreach (var picker in Phone.Shown().OfType<Picker>().Where(Phone.IsVisible))
                    picker.SelectedIndex = picker.ItemsSource.Count - 1;
                // Buttons are grouped by their parent layout, each group being one row, and the
                // first button of each row is clicked.
                foreach (var row in Phone.Shown().OfType<CustomSelectionButton>().Where(Phone.IsVisible).GroupBy(b => b.Parent))
                    row.First().SendClicked();
            });
            // A second main-thread pass queries the screen anew, so fields revealed by the choices
            // above are filled as well.
            await Phone.OnMain(() =>
            {
                // Editors take the remark text and entries the value for their placeholder;
                // disabled fields are skipped.
                foreach (var field in Phone.Shown().OfType<InputView>().Where(f => Phone.IsVisible(f) && f.IsEnabled))
                    field.Text = field is Editor ? "Bemærkning" : values[((Entry)field).Placeholder];
            });
        }
    }
}
