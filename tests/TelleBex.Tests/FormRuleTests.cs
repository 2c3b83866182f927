/*
 * Checks two rules of the registration forms: a form sends the state of the illness-replacer check
 * box it shows, and choosing the equipment list's fourth item reveals a remark box.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace TelleBex.Tests
{
    public class FormRuleTests
    {
        [Theory]
        [InlineData("Besøg", "Forgæves besøg / Ændring af dato", "Ændring af dato")]
        [InlineData("Arbejder hjemme", "Telefonvejlening, Instruktion i prøveudtagning og registrering", "Telefonvejledning og instruktion")]
        public async Task AFormSendsTheIllnessReplacerItShows(params string[] path)
        {
            await Phone.StartOnFrontPageAsync();
            foreach (var name in path)
                await Phone.Choose(name);
            // The first check box is "Sygdomsafløsning?".
            var replacer = await Phone.WaitForShown<CheckBox>(c => true, "the illness replacer");
            await Phone.OnMain(() => replacer.IsChecked = true);
            await Phone.Type("Angiv CHR", "12345");
            await Phone.Type("Angiv tid", "20");
            await Phone.PressForToastAsync("Send");

            Assert.True((bool)Assert.Single(Phone.Server.Registrations).Body["IllnessReplacement"]);
        }

        [Fact]
        public async Task OtherEquipmentShowsTheRemarkBox()
        {
            await Phone.StartOnFrontPageAsync();
            await Phone.Choose("Arbejder hjemme");
            await Phone.Choose("Vedligehold EMM og Robotkasser");
            var picker = await Phone.WaitForShown<Picker>(p => true, "the equipment list");
            // No visible Editor may be shown before the choice, so the later wait proves that the
            // choice revealed it.
            Assert.Empty(await Phone.OnMain(() => Phone.Shown().OfType<Editor>().Where(Phone.IsVisible).ToList()));

            await Phone.OnMain(() => picker.SelectedIndex = 3);
            await Phone.WaitForShown<Editor>(e => true, "the remark box for Andet udstyr");
        }
    }
}
