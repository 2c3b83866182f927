/*
 * Drives the app through the Phone helper and checks what the master page shows around its pages.
 * The front page's alert must list yesterday's stops that have a CHR. The footer must show a
 * colour, icon and time worked out from the vehicle's latest past event, and it must show a failed
 * check for a vehicle the user does not own. The menu must switch pages, hand links to the
 * launcher, and log out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    /// <summary>
    /// What the master page shows around every page: the conflict alert, the footer and the menu.
    /// </summary>
    public class ShellTests
    {
        [Fact]
        public async Task TheFrontPageAlertsYesterdaysStopsWithoutRegistration()
        {
            await Phone.StartOnFrontPageAsync();
            // WaitFor yields the first non-null result, so the predicate returns the whole printed
            // log once the alert text appears in it.
            var alert = await Phone.WaitFor(() => Phone.Printed.Contains("Alert: Mangler managerdata") ? Phone.Printed : null, "the alert");
            // Only events on the first user's first vehicle from one day ago that have a non-empty
            // CHR are expected in the alert.
            var yesterday = Phone.ServerData.Users[0].Vehicles[0].Events.Where(e => e.DaysAgo == 1 && e.Chr != "").ToList();
            Assert.NotEmpty(yesterday);
            Assert.All(yesterday, e => Assert.Contains($" - CHR: {e.Chr}  Kl: {e.Time}", alert));
        }

        [Fact]
        public async Task TheFooterShowsTheVehiclesStatusAndCheck()
        {
            await Phone.StartOnFrontPageAsync();
            // Started again, the app polls at once with the stored vehicle.
            Phone.Start();
            await Phone.WaitFor(() => Phone.Shell.ShowSignalStatus, "the signal status");

            // Each event gets a timestamp of today minus DaysAgo plus its Time; DaysAgo 1 with
            // "14:30" gives yesterday at 14:30. Future events are dropped, and Max on the tuple
            // picks the latest timestamp.
            var latest = Phone.ServerData.Users[0].Vehicles[0].Events
                .Select(e => (at: DateTime.Today.AddDays(-e.DaysAgo) + TimeSpan.Parse(e.Time), e.GpsType))
                .Where(e => e.at <= DateTime.Now).Max();
            var age = DateTime.Now - latest.at;
            // The age picks one of three colours: under an hour gives the first, under a day the
            // second, anything older the third. For example, an age of 3 hours gives "#ece7c8".
            var signal = age < TimeSpan.FromHours(1) ? "#d1e3cf" : age < TimeSpan.FromDays(1) ? "#ece7c8" : "#ecc8c9";
            Assert.Equal(
                (Color.FromHex(signal), latest.GpsType == "Start" ? "mdi-play" : "mdi-stop", latest.at.ToString("HH:mm"), true),
                await Phone.OnMain(() => (Phone.Shell.SignalBackground, Phone.Shell.LastEventIcon, Phone.Shell.LastEventTime, Phone.Shell.IsValid)));

            // A vehicle that is not the user's fails the check, and the footer says why.
            await Phone.StoreVehicleAsync("2001");
            // Starting again makes the app poll with the newly stored vehicle "2001", which the
            // check must reject.
            Phone.Start();
            Assert.Equal("Køretøjet tilhører ikke brugeren", await Phone.WaitFor(() => Phone.Shell.IsNotValid ? Phone.Shell.ErrorMessage : null, "the failed check"));
        }

        [Fact]
        public async Task TheMenuChangesVehicleOpensAddressesAndLogsOut()
        {
            await Phone.StartAsync();
            await Phone.SignInAsync("bo", "hemmelig2");
            await Phone.WaitForPage<RootListPage>();

            await Phone.ChooseInMenu("Skift køretøj");
            await Phone.WaitForPage<VehiclesListPage>();
            // After the short pause the current page is checked again, so the vehicle list must
            // still be showing, not only shown briefly.
            await Task.Delay(500);
            Assert.IsType<VehiclesListPage>(await Phone.OnMain(() => Phone.Master.CurrentPage));
            await Phone.ChooseInMenu("Tilbage til forside");
            await Phone.WaitForPage<RootListPage>();

            await Phone.ChooseInMenu("Åbn tur liste");
            await Phone.ChooseInMenu("Åbn XPoint");
            await Phone.ChooseInMenu("Privatlivspolitik");
            // Only the last launch is waited for; the two earlier launcher lines are then checked
            // directly in the printed log.
            await Phone.WaitFor(() => Phone.Printed.Contains("Launcher would open: https://www.company.example/?p=menu&id=48"), "the privacy policy");
            Assert.Contains("Launcher would open: http://tours.example/LoadAllNonAproved.aspx?Vehicles_ID=2001", Phone.Printed);
            Assert.Contains("Launcher would open: http://tracking.example/portal/", Phone.Printed);

            await Phone.ChooseInMenu("Log ud");
            await Phone.WaitForPage<LoginPage>();
            // After logging out, the shell must hold no user.
            Assert.Null(await Phone.OnMain(() => Phone.Shell.User));
        }
    }
}
