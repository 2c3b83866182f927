/*
 * Checks that a registration sent from the phone removes its stop from the missing registrations
 * popup. The test first counts the "CHR: 12345" lines in that popup, then files an "Udstyr
 * afhentet" visit dated yesterday. It then checks the toast and the single registration on the
 * test server, reopens the popup, and expects one line fewer.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelleBex.XamarinApp.Views.Approval;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    public class ServerTests
    {
        [Fact]
        public async Task ARegistrationIsStoredAndTheStopItCoversDropsOutOfTheMissingList()
        {
            await Phone.StartOnFrontPageAsync();
            // Yesterday is used so the registration's date matches a past stop, not today's.
            var yesterday = DateTime.Today.AddDays(-1);

            await Phone.Choose("Godkendt");
            await Phone.WaitForShown<Button>(b => b.Text == "Luk", "the missing registrations popup");
            // Counting the matching lines first, instead of assuming a number, keeps the final
            // check independent of how many such stops the test data has.
            var before = (await Phone.TextsAsync()).Count(t => t == "CHR: 12345");
            await Phone.Press("Luk");
            // Waits until the modal stack is empty, so the back step acts on the page below and
            // not on the popup.
            await Phone.WaitFor(() => Phone.Master.Navigation.ModalStack.Count == 0, "the popup to close");

            await Phone.BackAsync();
            await Phone.Choose("Besøg");
            await Phone.Choose("Aflæs/afhent af udstyr og prøver");
            await Phone.Choose("Udstyr afhentet");
            var datePicker = await Phone.WaitForShown<DatePicker>(d => true, "the date field");
            // The date is set inside OnMain because the DatePicker is a live view element.
            await Phone.OnMain(() => datePicker.Date = yesterday);
            await Phone.Type("Angiv CHR", "12345");
            await Phone.Type("Angiv tid", "30");
            Assert.Equal("Udstyr afhentet er sendt", (await Phone.PressForToastAsync("Send")).Text);

            var stored = Assert.Single(Phone.Server.Registrations);
            Assert.Equal(("2Pickup", "12345", yesterday), (stored.FunctionType, stored.Chr, stored.Date));
            Assert.Equal("Udstyr afhentet, CHR:12345, Tid:30min", (string)stored.Body["TorvivioMessage"]);

            await Phone.Choose("Godkendt");
            await Phone.WaitForShown<Button>(b => b.Text == "Luk", "the missing registrations popup");
            // Exactly one line must go: with 2 matching lines before, 1 is expected now.
            Assert.Equal(before - 1, (await Phone.TextsAsync()).Count(t => t == "CHR: 12345"));
        }
    }
}
