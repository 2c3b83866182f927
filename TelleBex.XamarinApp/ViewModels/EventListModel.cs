/*
 * Loads a vehicle's logged events for the signed-in user and lets the user approve them.
 * InitializeEventsAsync fetches the events for the last Days days, formats each one for display
 * and stores them all in _allEvents. LoadEventsForLastDays then copies the events inside the date
 * window into the bound Events collection. Days drives both the server request and the local
 * filter, so changing it only takes effect on the next call to either method. ApproveAllEvents
 * sends one approval covering Days together with Remarks, logs the outcome, and returns to the
 * root list page on success.
 */
using TelleBex.Base;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewFormModels.Core;
using TelleBex.XamarinApp.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TelleBex.XamarinApp.ViewModels
{
    public class EventListModel : BaseViewFormModel
    {
        /// <summary>
        /// Bound list shown in the view. It is cleared and refilled in place rather than replaced,
        /// so the view keeps the same collection instance and receives per-item change
        /// notifications.
        /// </summary>
        private ObservableCollection<EventModel> _events = new ObservableCollection<EventModel>();
        /// <summary>
        /// Every event from the last successful fetch, already formatted. It is kept only when a
        /// response has a non-null list, so a failed fetch leaves the previous set untouched.
        /// </summary>
        private ObservableCollection<EventModel> _allEvents = new ObservableCollection<EventModel>();
        private string _message;

        #region Bind Properties

        public ObservableCollection<EventModel> Events
        {
            get => _events;
            set
            {
                _events = value;
                OnPropertyChanged(nameof(Events));
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        private bool _isBusy;
        /// <summary>
        /// Declared with new, so it hides any inherited IsBusy. Code that holds this object as its
        /// base type reads and writes the base member, not this one, and gets no notification from
        /// here.
        /// </summary>
        public new bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                }
            }
        }

        private string _remarks;
        public string Remarks
        {
            get => _remarks;
            set
            {
                if (_remarks == value) return;

                _remarks = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Number of days back to fetch and to filter. It defaults to 1, which with
        /// LoadEventsForLastDays covers yesterday and today.
        /// </summary>
        private int _days = 1;
        public int Days
        {
            get { return _days; }
            set
            {
                if (value == _days) return;

                _days = value;
                OnPropertyChanged();
            }
        }        

        #endregion

        //Henter data og sender videre til LoadEventsForLastDays
        public async Task<bool> InitializeEventsAsync()
        {
            // The busy state is held for at least one second. For example, a fetch that finishes
            // in 0.3 s waits a further 0.7 s in the finally block before IsBusy is cleared.
            var minDuration = TimeSpan.FromSeconds(1);
            var startTime = DateTime.UtcNow;

            try
            {
                IsBusy = true;

                HttpResponseMessage response = await Fetch.GetLogs(GetState<UserDataModel>("user").VehicleId, Days);
                var jsonResponse = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<EventResponse>(jsonResponse);

                // A missing body or a missing list under "d" counts as failure. The finally block
                // still runs, so IsBusy is reset after the minimum duration.
                if (result?.d == null)
                {
                    Console.WriteLine("Empty or null event response");
                    Message = "Fejl ved indlæsning af data.";
                    return false;
                }

                _allEvents.Clear();
                foreach (var eventItem in result.d)
                {
                    // Distance is changed in place on freshly deserialized objects. A null value
                    // becomes "0 km", and "12.5" becomes "12.5 km".
                    if (eventItem.Distance == null)
                    {
                        eventItem.Distance = "0 km";
                    }
                    else
                    {
                        eventItem.Distance += " km";
                    }
                    
                    // GpsType picks the icon and background colour. Any value other than the three
                    // named ones, including null, falls to the default case.
                    switch (eventItem.GpsType)
                    {
                        case "Stop":
                            eventItem.Icon = "mdi-stop";
                            eventItem.BackgroundColor = "#ECC8C9";
                            break;
                        case "Start":
                            eventItem.Icon = "mdi-play";
                            eventItem.BackgroundColor = "#A1C2AD";
                            break;
                        case "Rest":
                            eventItem.Icon = "mdi-pause";
                            eventItem.BackgroundColor = "#EFEFEF";
                            break;
                        default:
                            eventItem.Icon = "mdi-tag";
                            eventItem.BackgroundColor = "#DEF0D8";
                            break;
                    }
                    
                    _allEvents.Add(eventItem);
                }

                // The loading flag covers only the local filter step; the network fetch is covered
                // by IsBusy.
                MasterBindingContext.IsLoading = true;
                LoadEventsForLastDays();
                MasterBindingContext.IsLoading = false;
                return true;

            }
            catch (Exception ex)
            {
                // Any exception from the request, reading the body or JSON parsing ends here. The
                // method returns false, and _allEvents keeps whatever it held before.
                Console.WriteLine("Error in InitializeEventsAsync: " + ex.Message);
                Message = "Fejl ved indlæsning af data.";
                return false;
            }
            finally
            {
                var elapsedTime = DateTime.UtcNow - startTime;
                if (elapsedTime < minDuration)
                {
                    await Task.Delay(minDuration - elapsedTime);
                }
                IsBusy = false;

            }
        }

        //Henter data i antallet at dage angivet i picker
        public void LoadEventsForLastDays()
        {
            //Filterer de events der er indenfor datointervallet
            var startDate = DateTime.Now.Date.AddDays(-Days);
            // The window starts at local midnight Days days ago. With Days = 3 on 10 June,
            // startDate is 7 June 00:00, and only events with LogDate on or after it are kept.
            var filteredEvents = _allEvents
                .Where(o => o.LogDate >= startDate)
                .ToList();

            UpdateEvents(filteredEvents);
        }

        private void UpdateEvents(IEnumerable<EventModel> filteredEvents)
        {
            // The same event objects are shared between _allEvents and Events, so no copies are
            // made.
            Events.Clear();
            foreach (EventModel eventItem in filteredEvents)
            {
                Events.Add(eventItem);
            }
        }
        
        public async Task ApproveAllEvents()
        {
            try
            {
                MasterBindingContext.IsLoading = true;
                
                // A new GUID is generated for each call. Remarks and Days are read at the moment
                // of sending, so the approval covers the same span of days as the loaded list only
                // if Days has not changed since.
                HttpResponseMessage response = await Fetch.SendApprove(
                    GetState<UserDataModel>("user").VehicleId, 
                    $"{Guid.NewGuid()}",
                    "1Main",
                    string.Empty, 
                    string.Empty, 
                    0, 
                    string.Empty, 
                    DateTime.Now, 
                    Remarks, 
                    Days);
                
                // The outcome is logged before the status is checked, so both success and failure
                // are recorded together with Remarks.
                await SendLog(response.IsSuccessStatusCode, Remarks);
                
                if (!response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Fejl: Data blev ikke godkendt");
                    // The loading flag is cleared before the error message is set, so the message
                    // is not shown underneath a loading indicator.
                    MasterBindingContext.IsLoading = false;
                    MasterBindingContext.SetMessage("Fejl: Data blev ikke godkendt", false);
                    return;
                }
                
                await SendMessage(MessageType.Approval, string.Empty, $"Godkendt, {Remarks}");
                MasterBindingContext.SetMessage("Data godkendt", true);
                
                // The success message stays up for two seconds while loading is still shown, and
                // only then does navigation to the root list happen.
                await Task.Delay(TimeSpan.FromSeconds(2));
                MasterBindingContext.IsLoading = false;
                
                await MasterPage.GoTo(new RootListPage());
                
            }
            catch (Exception ex)
            {
                // Any exception from the request, the log, the message or the navigation clears
                // the loading flag and reports the exception text.
                MasterBindingContext.IsLoading = false;
                MasterBindingContext.SetMessage($"Error: {ex.Message}");
            }
        }
        
    }

    public class EventResponse
    {
        /// <summary>
        /// Wrapper for the response body, where the event list sits under the JSON key "d".
        /// </summary>
        public List<EventModel> d { get; set; }
    }
}
