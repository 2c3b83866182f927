/*
 * Holds the state of an entry form with a CHR text, a minute count, a numeric type picked by a
 * command, and a date and time, and exposes IsValid for the view to bind. Each setter stores its
 * value and raises PropertyChanged for itself and for every derived property that reads it, so
 * IsValid, ShowInfo and the three sample colors refresh without extra calls. Setting CHR also
 * starts an asynchronous lookup whose result lands in Info. The Date and Time setters rebuild the
 * DateAndTime field from both parts.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndTypeFormModel : Core.BaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        public bool ShowDateAndTimeSelection
        {
            get
            {
                return _showDateAndTimeSelection;
            }
            set
            {
                _showDateAndTimeSelection = value;
                OnPropertyChanged(nameof(ShowDateAndTimeSelection));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// _date, _time and DateAndTime each read the clock when the object is built; DateAndTime
        /// keeps its own reading, sub-second part included, until Date or Time is first set.
        /// </summary>
        System.DateTime _date = System.DateTime.Now;
        public System.DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                // Takes the calendar day from _date and only the Hours, Minutes and Seconds
                // components of _time, so a Time of 1.02:30:00 gives 02:30:00 on that day; a
                // negative Time makes the DateTime constructor throw.
                DateAndTime = new System.DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged(nameof(Date));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        System.TimeSpan _time = new System.TimeSpan(System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        public System.TimeSpan Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                DateAndTime = new System.DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged(nameof(Time));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public System.DateTime DateAndTime = System.DateTime.Now;
        private string _chr = "";
        public string CHR
        {
            get
            {
                return _chr;
            }
            set
            {
                _chr = value;
                OnPropertyChanged(nameof(CHR));
                OnPropertyChanged(nameof(IsValid));

                // Fire-and-forget lookup: the setter returns before Info is filled, and a slow
                // earlier lookup that finishes after a later one is dropped.
                getInfo(_chr); 
            }
        }

        private async System.Threading.Tasks.Task getInfo(string id)
        {
            // An empty or null id skips the lookup and clears Info.
            if (!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                if (id == _chr) Info = info;
            }
            else Info = "";
        }

        private string _info = "";

        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                OnPropertyChanged(nameof(Info));
                OnPropertyChanged(nameof(ShowInfo));
            }
        }

        public bool ShowInfo => !string.IsNullOrEmpty(_info);

        private int? _timeInMinutes;
        public string TimeInMinutes
        {
            get
            {
                if (_timeInMinutes.HasValue) return _timeInMinutes.ToString();
                return string.Empty;
            }
            set
            {
                // Text is parsed as a double under the current culture and truncated toward zero,
                // so "2.9" stores 2 and the getter then returns "2"; text that does not parse
                // stores null, which the getter reports as an empty string and IsValid treats as
                // missing.
                if (string.IsNullOrEmpty(value)) _timeInMinutes = null;
                else _timeInMinutes = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private int? _type = null;
        public int? Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
                OnPropertyChanged(nameof(SampleIsOne));
                OnPropertyChanged(nameof(SampleIsTwo));
                OnPropertyChanged(nameof(SampleIsThree));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public System.Windows.Input.ICommand SetSampleCommand
        {
            get
            {
                // A new Command is built on each read; its parameter goes through Convert.ToInt32,
                // so "2" selects type 2, a null parameter yields 0, and text that is not a whole
                // number throws FormatException.
                return new Xamarin.Forms.Command((param) =>
                {
                    Type = System.Convert.ToInt32(param);
                });
            }
        }

        /// <summary>
        /// Only the color whose number matches Type gets the first value; any other Type, including
        /// null or 0, leaves all three on the second value.
        /// </summary>
        public Xamarin.Forms.Color SampleIsOne => _type == 1 ? Xamarin.Forms.Color.FromHex("#357b64")
            : Xamarin.Forms.Color.FromHex("#1D1D1D");
        public Xamarin.Forms.Color SampleIsTwo => _type == 2 ? Xamarin.Forms.Color.FromHex("#357b64")
            : Xamarin.Forms.Color.FromHex("#1D1D1D");
        public Xamarin.Forms.Color SampleIsThree => _type == 3 ? Xamarin.Forms.Color.FromHex("#357b64")
            : Xamarin.Forms.Color.FromHex("#1D1D1D");

        /// <summary>
        /// Requires a non-empty CHR, a parsed minute count and any non-null Type; zero or negative
        /// minutes pass, and Info plays no part.
        /// </summary>
        public bool IsValid => (!string.IsNullOrEmpty(CHR)
            && !string.IsNullOrEmpty(TimeInMinutes))
            && (Type != null);
    }
}
