/*
 * Holds the app-wide shell state that pages bind to: title and breadcrumb history, menu and
 * history panel toggles, a loading flag, a transient status message and the vehicle signal
 * indicators. The constructor starts a background loop. Every 60 seconds it reads the vehicle's
 * stop status, validates the vehicle, updates the indicator colours, icon and time, and re-raises
 * change notifications for the user-derived properties. The logged-in user is never cached here.
 * Every read goes through GetState under the "user" key, so a change stored elsewhere, such as a
 * newly selected vehicle, shows up at the next notification.
 */
using TelleBex.Base;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Core;
using TelleBex.XamarinApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Mime;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TelleBex.XamarinApp.ViewModels
{
    public class MasterViewModel : BaseViewModel {
        bool _showSignalStatus = false;
        bool _showMenuPageView;
        bool _showVehicleError;
        bool _isLoading;
        bool _showHistoryPageView;
        string _message;
        /// <summary>
        /// Both signal colours start on the same default that GetStopStatus falls back to. The
        /// initial message colour below is also the one SetMessage uses when isSuccess is true.
        /// </summary>
        Color _signalBackground = Color.FromHex("#cecece");
        Color _lastEventBackground = Color.FromHex("#cecece");
        string _lastEventIcon = "mdi-play";
        string _lastEventTime = "";
        string _title = "TelleBex";
        bool _showMenu = true;
        string _vehicleError = string.Empty;
        string _backgroundColor = "#8d86ff";
        private List<CustomBasePage> _historyList = new List<CustomBasePage>();
        private Color _messageColor = Color.FromHex("#1dbf1d");

        /// <summary>
        /// Read from state on each access, so it is null until a user is stored. It reflects later
        /// SetState calls once a change notification is raised.
        /// </summary>
        public Models.UserDataModel User { get => GetState<Models.UserDataModel>("user"); }

        public string VehicleId { get => User?.VehicleId; }

        public string Version { get => $"Version {App.GetVersion()}"; }

        public bool IsValid { get => !IsNotValid; }

        /// <summary>
        /// The setter also notifies IsValid, VehicleId and ErrorMessage, because all three derive
        /// from this flag or from user state and would otherwise not refresh in bindings.
        /// </summary>
        public bool IsNotValid
        {
            get => _showVehicleError;
            set
            {
                _showVehicleError = value;
                OnPropertyChanged("IsNotValid");
                OnPropertyChanged("IsValid");
                OnPropertyChanged("VehicleId");
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// A missing vehicle takes priority: with no VehicleId the fixed warning is shown even when
        /// IsNotValid is false. With a vehicle, the text from the last ValidateVehicle call (for
        /// example "ERROR") is shown only while IsNotValid is true; otherwise the message is empty.
        /// </summary>
        public string ErrorMessage { get => string.IsNullOrEmpty(VehicleId) ? "Advarsel: Der ikke tilknyttet en bil!" : IsNotValid ? _vehicleError : ""; }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public string BackgroundColor
        {
            get => _backgroundColor;
            set
            {

                _backgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        public bool ShowHistoryPageView
        {
            get => _showHistoryPageView;
            set
            {
                _showHistoryPageView = value;
                OnPropertyChanged("ShowHistoryPageView");

            }
        }

        public ICommand ToggleHistoryPageView { get => new Command(() => { ShowHistoryPageView = !ShowHistoryPageView; }); }

        public bool ShowMenu
        {
            get => _showMenu;
            set
            {
                _showMenu = value;
                OnPropertyChanged("ShowMenu");
            }
        }

        public bool ShowMenuPageView
        {
            get => _showMenuPageView;
            set
            {
                _showMenuPageView = value;
                OnPropertyChanged("ShowMenuPageView");
            }
        }

        public ICommand ToggleMenuPageView { get => new Command(() => { ShowMenuPageView = !ShowMenuPageView; }); }

        public Models.ListItemModel[] MenuList
        {
            // Built anew on every read. Every item's Action flips ShowMenuPageView, which closes
            // the menu panel when it is open. Items with a GoTo factory create their target page,
            // and the logout item also clears the "user" state before LoginPage is created.
            get => new Models.ListItemModel[] {
                new Models.ListItemModel { Id = "home", Name = "Tilbage til forside", Action = () => { ShowMenuPageView = !ShowMenuPageView; }, GoTo = () => new RootListPage() },
                new Models.ListItemModel { Id = "changevehicle", Name = "Skift køretøj", Action = () => { ShowMenuPageView = !ShowMenuPageView; }, GoTo = () => new VehiclesListPage(false) },
                new Models.ListItemModel { Id = "opentourlist", Name = "Åbn tur liste", Action = () => {
                    ShowMenuPageView = !ShowMenuPageView;

                    var user = GetState<Models.UserDataModel>("user");
                    // The tour list link carries the vehicle ID as a query parameter when one is
                    // chosen; otherwise the site's start page opens.
                    if (user != null && !string.IsNullOrEmpty(user.VehicleId))
                    {
                        Launcher.OpenAsync("http://tours.example/LoadAllNonAproved.aspx?Vehicles_ID=" + user.VehicleId);
                    }
                    else
                    {
                        Launcher.OpenAsync("http://tours.example/");
                    }

                } },
                new Models.ListItemModel { Id = "openxpoint", Name = "Åbn XPoint", Action = () => {
                    ShowMenuPageView = !ShowMenuPageView;
                    Launcher.OpenAsync("http://tracking.example/portal/");

                } },
                new Models.ListItemModel { Id = "privacypolicy", Name = "Privatlivspolitik", Action = () => {
                    ShowMenuPageView = !ShowMenuPageView;
                    Launcher.OpenAsync("https://www.company.example/?p=menu&id=48");

                } },
                new Models.ListItemModel { Id = "logout", Name = "Log ud", Action = () => { ShowMenuPageView = !ShowMenuPageView; ClearState("user"); }, GoTo = () => new LoginPage() }
            };
        }

        /// <summary>
        /// Sets Title to the breadcrumb of pages after the last page that cannot be gone back to.
        /// For [A, B, C] with only A blocking, the result is [B, C] and the title is "B / C". If
        /// the blocking page is last, the skip count falls back to 0 and the whole list is kept, so
        /// [B, A] stays [B, A]. With no blocking page the index is -1, which also keeps everything,
        /// and an empty list gives an empty title.
        /// </summary>
        public void SetTitleByHistory(List<CustomBasePage> history)
        {
            var main = history.LastOrDefault(x => !x.CanGoBackTo);
            int index = main == null ? -1 : history.IndexOf(main);
            var viewHistory = history.Skip(index + 1 == history.Count() ? 0 : index + 1).ToList();

            Title = string.Join(" / ", viewHistory.Select(x => x.Title));
            HistoryList = viewHistory;
        }
        public List<CustomBasePage> HistoryList
        {
            get => _historyList;
            set
            {
                _historyList = value;
                OnPropertyChanged("HistoryList");
            }
        }
        public string Message { get => _message; }
        public bool MessageIsVisible { get => !string.IsNullOrEmpty(Message); }
        /// <summary>
        /// Updates text and colour, raises notifications for the text and its visibility, then
        /// starts RemoveMessageDelayed without awaiting it, so callers return at once.
        /// </summary>
        public void SetMessage(string text, bool isSuccess = true)
        {
            _message = text;
            MessageColor = (isSuccess) ? Color.FromHex("#1dbf1d") : Color.FromHex("#bf1d1d");
            OnPropertyChanged("Message");
            OnPropertyChanged("MessageIsVisible");

            // The returned task is discarded; for an empty text the method skips the wait.
            RemoveMessageDelayed();
        }

        public Color MessageColor
        {
            set
            {
                _messageColor = value;
                OnPropertyChanged(nameof(MessageColor));
            }
            get => _messageColor;
        }
        public ICommand RemoveMessage { get => new Command(() => { SetMessage("", true); }); }


        /// <summary>
        /// Clears a non-empty message after 4000 ms, so SetMessage("Sent") shows the bar for about
        /// four seconds. RemoveMessage calls SetMessage(""), which hides the bar at once and makes
        /// this method return without waiting. MessageColor is left as it was.
        /// </summary>
        private async Task RemoveMessageDelayed()
        {
            if (!string.IsNullOrEmpty(_message)) await Task.Delay(4000);
            if (!string.IsNullOrEmpty(_message))
            {
                _message = "";
                OnPropertyChanged("Message");
                OnPropertyChanged("MessageIsVisible");
            }
        }
        /// <summary>
        /// Starts the polling loop on the thread pool. The task is not awaited, so construction
        /// does not wait for the first status request.
        /// </summary>
        public MasterViewModel() { Task.Run(async () => { await SetOngoingStatusSync(); }).ConfigureAwait(false); }
        /// <summary>
        /// Each cycle queries the stop status, waits 60 seconds, then starts the next cycle without
        /// awaiting it. That call returns at its first pending await, and the notifications below
        /// are raised at that point, roughly once a minute.
        /// </summary>
        async Task SetOngoingStatusSync()
        {
            await GetStopStatus();

            await Task.Delay(60000);
            SetOngoingStatusSync();

            OnPropertyChanged("User");
            OnPropertyChanged("VehicleId");
            OnPropertyChanged("IsValid");
            OnPropertyChanged("IsNotValid");
            OnPropertyChanged("ErrorMessage");
        }

        /// <summary>
        /// Returns the fetched status when the user has a vehicle, otherwise null. Any exception
        /// hides the signal panel and also yields null, leaving IsNotValid as it was.
        /// </summary>
        async Task<SignalStatusModel> GetStopStatus()
        {
            try
            {
                var user = User;

                if (user?.VehicleId != null)
                {
                    // Both the status request and the vehicle validation run on every cycle while
                    // a vehicle is set.
                    var signalStatus = await Fetch.GetContentOf<SignalStatusModel>(await Fetch.GetTorvivio("xpoint/getvehiclestopstatus", user.ToQueryParams()));

                    _vehicleError = await ValidateVehicle();
                    // The vehicle is invalid when the vehicle ID is empty or the validation text
                    // is anything but exactly "SUCCESS"; that includes the "ERROR" returned on
                    // failure.
                    IsNotValid = string.IsNullOrEmpty(VehicleId) || _vehicleError != "SUCCESS";

                    // Connection statuses 1, 2 and 3 each get their own background; any other
                    // value falls back to the initial default.
                    if (signalStatus.ConnectionStatus == 1) SignalBackground = Color.FromHex("#d1e3cf");
                    else if (signalStatus.ConnectionStatus == 2) SignalBackground = Color.FromHex("#ece7c8");
                    else if (signalStatus.ConnectionStatus == 3) SignalBackground = Color.FromHex("#ecc8c9");
                    else SignalBackground = Color.FromHex("#cecece");

                    // Only the exact text "Start" counts as running; any other or missing event
                    // type shows the stop icon.
                    if (signalStatus.LastEventType == "Start")
                    {
                        LastEventBackground = Color.FromHex("#d1e3cf");
                        LastEventIcon = "mdi-play";
                    }
                    else
                    {
                        LastEventBackground = Color.FromHex("#ecc8c9");
                        LastEventIcon = "mdi-stop";
                    }

                    // Without an event date the current local time is shown instead, formatted as
                    // 24-hour HH:mm.
                    if (signalStatus.LastEventDate.HasValue) LastEventTime = signalStatus.LastEventDate.Value.ToString("HH:mm");
                    else LastEventTime = DateTime.Now.ToString("HH:mm");

                    ShowSignalStatus = true;


                    return signalStatus;
                }

                // With no vehicle the panel is hidden. IsNotValid is true only when a user is
                // logged in without a vehicle, so a logged-out state is not flagged invalid.
                ShowSignalStatus = false;

                IsNotValid = user != null && string.IsNullOrEmpty(VehicleId);
            }
            catch (Exception) { ShowSignalStatus = false; }

            return null;
        }

        /// <summary>
        /// The setter re-raises the user-derived notifications as well. Assigning it, as
        /// VehiclesViewModel does after a vehicle change, refreshes VehicleId, validity and
        /// ErrorMessage at once.
        /// </summary>
        public bool ShowSignalStatus
        {
            set
            {
                _showSignalStatus = value;

                OnPropertyChanged("ShowSignalStatus");
                OnPropertyChanged("User");
                OnPropertyChanged("VehicleId");
                OnPropertyChanged("IsValid");
                OnPropertyChanged("IsNotValid");
                OnPropertyChanged("ErrorMessage");
            }

            get => _showSignalStatus;
        }
        public Color SignalBackground
        {
            set
            {
                _signalBackground = value;
                OnPropertyChanged("SignalBackground");
            }

            get => _signalBackground;
        }
        public Color LastEventBackground
        {
            set
            {
                _lastEventBackground = value;
                OnPropertyChanged("LastEventBackground");
            }

            get => _lastEventBackground;
        }

        public string LastEventIcon
        {
            set
            {
                _lastEventIcon = value;
                OnPropertyChanged("LastEventIcon");
            }

            get => _lastEventIcon;
        }
        public string LastEventTime
        {
            set
            {
                _lastEventTime = value;
                OnPropertyChanged("LastEventTime");
            }

            get => _lastEventTime;
        }

        /// <summary>
        /// Returns the response body text on a success status. A non-success status or any
        /// exception, including a missing user, yields "ERROR". GetStopStatus compares the result
        /// with "SUCCESS".
        /// </summary>
        public async Task<string> ValidateVehicle()
        {
            try
            {
                var user = User;
                // Sends the stored user name, password and vehicle ID as key-value parameters to
                // the validation endpoint.
                var response = await Fetch.Get("midabex/validateVehicle", new KeyValueModel { Key = "username", Value = user.Name }, new KeyValueModel { Key = "password", Value = user.Password }, new KeyValueModel { Key = "vehicleId", Value = user.VehicleId });

                if (!response.IsSuccessStatusCode) return "ERROR";

                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }
    }
}
