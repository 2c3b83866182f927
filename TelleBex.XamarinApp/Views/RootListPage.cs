/*
 * Builds the start page's menu as a fixed array of entries, each with an id, label, description,
 * colour and a factory that creates the page to open. Assigning that array as the binding context
 * raises BindingContextChanged. Its handler asks the server about manager-data conflicts for the
 * current user's vehicle over the past day, and shows any it finds in one alert on the main
 * thread.
 */
using System;
using System.Threading.Tasks;
using TelleBex.Base;
using TelleBex.XamarinApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RootListPage
    {
        public RootListPage()
        {
            InitializeComponent();

            // Subscribing before BindingContext is assigned below means that assignment already
            // triggers the conflict check during construction.
            BindingContextChanged += RootListPage_BindingContextChanged;

            Title = "Forside";

            // GoTo holds a factory, so each target page is only created when its entry is chosen.
            BindingContext = new ListItemModel[]
            {
                new ListItemModel { Id = "G", Name = "Godkendt", Description = "Godkend tur data", Color = "#ffce92", GoTo = () => new Approval.DetailsPage(null) },
                new ListItemModel { Id = "B", Name = "Besøg", Description = "Tekniske problemer med landmandens anlæg", Color = "#89c391", GoTo = () => new Visits.ListPage() },
                new ListItemModel { Id = "V/R", Name = "Vask og Rengøring / Ventetid", Description = "Opsæt vask og rengøring eller ventetid pga. udstyr", Color = "#a098c6", GoTo = () => new WashingAndCleaning.ListPage() },
                new ListItemModel { Id = "I", Name = "Instruktion (under et besøg)", Description = "Hjælp til DMS/dyreregistrering", Color = "#84bcc5", GoTo = () => new InstructionDuringVisit.ListPage() },
                new ListItemModel { Id = "AH", Name = "Arbejder hjemme", Description = "Registrer en abejder hjemme og andet ikke fakturerbar", Color = "#d35943", GoTo = () => new WorkFromHome.ListPage() },
                new ListItemModel { Id = "M", Name = "Møder, kurser og special opgaver", Description = "BELNEBEX instr. BELNEBEX medarbejder diverse", Color = "#41aac9", GoTo = () => new MeetingsCoursesAndSpecialAssignments.ListPage() },
                new ListItemModel { Id = "BI", Name = "Bil", Description = "Service og tankning for bil", Color = "#f0e27e", GoTo = () => new Vehicle.ListPage() },
                new ListItemModel { Id = "AN", Name = "Andet", Description = "Diverse CHR, minus tid, privat besøg og ventetid", Color = "#b4cd53", GoTo = () => new Other.ListPage() },
            };
        }

        private void RootListPage_BindingContextChanged(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the handler returns at once while the lookup
            // continues asynchronously.
            CheckManagerDataConflicts();
        }
        private async Task CheckManagerDataConflicts()
        {
            UserDataModel userData = MasterBindingContext.GetState<UserDataModel>("user", null);
            // A user without a vehicle id skips the server lookup and never sees the alert.
            if (userData.VehicleId != null)
            {
                // The window starts exactly 24 hours before the current local time.
                var resultData = await Fetch.GetManagerDataConflictResult("managerdata/getcheckformanagerdataconflicts", userData.VehicleId, DateTime.Now.AddDays(-1));
                if (resultData.Count > 0)
                {
                    string alertDataString = "Ikke alt er udfyldt på:\n";
                    foreach (var row in resultData)
                    {
                        // Each row is split on "-/" into CHR and hour, e.g. "12345 -/ 08:00" gives
                        // CHR "12345" and hour "08:00". Rows without the separator are left out,
                        // so the alert can hold only its heading.
                        string[] chrAndHour = row.Split(new string[] { "-/" }, StringSplitOptions.None);
                        if (chrAndHour.Length >= 2)
                        {
                            string chr = chrAndHour[0].Trim();
                            string hour = chrAndHour[1].Trim();
                            alertDataString += $" - CHR: {chr}  Kl: {hour}\n";
                        }
                    }

                    // The code after the await may not be on the UI thread, so the alert is
                    // dispatched to the main thread.
                    Dispatcher.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert("Mangler managerdata", alertDataString, "OK");
                    });
                }
            }
        }

        public override void OnNavigatedTo()
        {
            // The background colour lives in shared master state, so each page sets its own when
            // shown.
            MasterBindingContext.BackgroundColor = "#FFFFFF";
        }
    }
}
