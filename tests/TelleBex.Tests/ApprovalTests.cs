using System;
using System.Linq;
using System.Threading.Tasks;
using TelleBex.XamarinApp.ViewModels;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    public class ApprovalTests
    {
        [Fact]
        public async Task ApproveAllSendsTheApprovalTheLogAndTheMessage()
        {
            await Phone.StartOnFrontPageAsync();
            await Phone.Choose("Godkendt");
            await Phone.Press("Luk");
            // The page's content is bound to an EventListModel; WaitFor returns the BindingContext
            // once it is not null, and the cast fails if another model is bound.
            var events = (EventListModel)await Phone.WaitFor(() => Phone.Master.CurrentPage.Content.BindingContext, "the event list");
            await Phone.WaitFor(() => events.Events.Count > 0 && !events.IsBusy, "the last day's events");
            Assert.All(events.Events, e => Assert.True(e.LogDate >= DateTime.Today.AddDays(-1)));
            // The count for the default span is the baseline, so after the picker change the list
            // must grow beyond it, not merely be non-empty.
            var lastDay = events.Events.Count;

            var picker = await Phone.WaitForShown<Picker>(p => p.Title == "Sidste dag", "the day picker");
            // Index 1 of "Sidste dag" widens the span; the approval sent later carries 3 days, so
            // events from three days back must now be listed.
            await Phone.OnMain(() => picker.SelectedIndex = 1);
            await Phone.WaitFor(() => events.Events.Count > lastDay && !events.IsBusy, "the last three days' events");
            Assert.Contains(events.Events, e => e.LogDate == DateTime.Today.AddDays(-3));

            await Phone.Type("Angiv bemærkninger", "Alt ok");
            Assert.Equal("Data godkendt", (await Phone.PressForToastAsync("Godkend Alle")).Text);
            await Phone.WaitForPage<RootListPage>();
            var approval = Assert.Single(Phone.Server.Approvals);
            // The vehicle is the one chosen at start, the 3 days come from the picker and the
            // remark is the typed text.
            Assert.Equal(("1001", 3, "Alt ok"), (approval.VehicleId, approval.Days, approval.Remark));
            Assert.Contains(Phone.Server.Logs, l => l.IsSuccess && (string)l.Body == "Alt ok");
            Assert.Equal("Godkendt, Alt ok", Assert.Single(Phone.Server.Messages).Message);
        }

        [Fact]
        public async Task ARefusedOrFailedApprovalShowsTheErrorAndStopsTheSpinner()
        {
            await Phone.StartOnFrontPageAsync();
            // "9999" is stored as the vehicle through the app's own state, and the server refuses
            // the approval for it.
            await Phone.StoreVehicleAsync("9999");
            await Phone.Choose("Godkendt");
            var toast = await Phone.PressForToastAsync("Godkend Alle");

            Assert.Equal("Fejl: Data blev ikke godkendt", toast.Text);
            Assert.Equal(Color.FromHex("#bf1d1d"), toast.Color);
            Assert.False(await Phone.OnMain(() => Phone.Shell.IsLoading));
            Assert.Empty(Phone.Server.Approvals);

            // With the server gone the request fails outright, and the spinner stops all the same.
            await Phone.StopServerAsync();
            Assert.StartsWith("Error: ", (await Phone.PressForToastAsync("Godkend Alle")).Text);
            Assert.False(await Phone.OnMain(() => Phone.Shell.IsLoading));
        }

        [Fact]
        public async Task TheMissingRegistrationsPopupClosesReopensAndYieldsToTheBackButton()
        {
            var activity = await Phone.StartOnFrontPageAsync();
            await Phone.Choose("Godkendt");
            await Phone.WaitForShown<Button>(b => b.Text == "Luk", "the popup");
            // Each row's time follows its CHR: anna stopped at CHR 23456 at 10:45 yesterday.
            var texts = await Phone.TextsAsync();
            // Zip pairs each label's text with the next one, so this pair holds only when the time
            // label directly follows its CHR label.
            Assert.Contains(("CHR: 23456", "Tid: 10:45"), texts.Zip(texts.Skip(1)));

            await Phone.Press("Luk");
            await Phone.WaitFor(() => Phone.Master.Navigation.ModalStack.Count == 0, "the popup to close");
            await Phone.Press("↺");
            await Phone.WaitForShown<Button>(b => b.Text == "Luk", "the popup again");

            // Back closes the popup first and leaves the details page in place.
            await Phone.BackAsync();
            await Phone.WaitFor(() => Phone.Master.Navigation.ModalStack.Count == 0, "back to close the popup");
            Assert.IsType<XamarinApp.Views.Approval.DetailsPage>(await Phone.OnMain(() => Phone.Master.CurrentPage));
        }
    }
}
