/*
 * Checks that a fresh start puts the login page in the master page, with the title "Login", the
 * two entries and the "Log ind" button.
 */
using System.Linq;
using System.Threading.Tasks;
using TelleBex.XamarinApp.Views;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task StartShowsTheLoginPageInTheMasterPage()
        {
            Phone.Start();

            var page = await Phone.OnMain(() => Phone.Master.CurrentPage);
            Assert.IsType<LoginPage>(page);
            Assert.Equal("Login", await Phone.OnMain(() => Phone.Shell.Title));
            var shown = await Phone.OnMain(() => Phone.Shown().ToList());
            // The placeholders are compared as a sequence, so both their order and their number
            // matter.
            Assert.Equal(new[] { "Angiv brugernavn", "Angiv adgangskode" }, shown.OfType<Entry>().Select(e => e.Placeholder));
            Assert.Contains(shown.OfType<Button>(), b => b.Text == "Log ind");
        }
    }
}
