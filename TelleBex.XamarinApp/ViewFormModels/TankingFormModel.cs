/*
 * Collects a fuel entry: Liters, Km, card type, location, a full-tank flag, remarks and a date and
 * time. Numeric inputs arrive as text and are kept as nullable ints, while date and time are
 * combined into DateAndTime on every set of either. Every setter except InternalRemark re-raises
 * IsValid, but only Liters and Km decide it.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class TankingFormModel : Core.BaseViewFormModel
    {
        private string _remarks = "";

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
                // The day comes from _date and only hours, minutes and seconds come from _time;
                // any days inside Time are dropped, and a negative Time makes the constructor
                // throw.
                DateAndTime = new System.DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged(nameof(Date));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Built from the clock's hour, minute and second, so it starts with no sub-second part,
        /// unlike DateAndTime, which keeps its own fuller clock reading until Date or Time is set.
        /// </summary>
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

        private string _cardType = "";
        public string CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
                OnPropertyChanged(nameof(CardType));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private string _location = "";
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                OnPropertyChanged(nameof(Location));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private int? _liters;
        public string Liters
        {
            get
            {
                if (_liters.HasValue) return _liters.ToString();
                return string.Empty;
            }
            set
            {
                // Parses as a double under the current culture and truncates toward zero: "40.7"
                // stores 40, "-3.5" stores -3, and unparseable text stores null, so the getter
                // returns an empty string.
                if (string.IsNullOrEmpty(value)) _liters = null;
                else _liters = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(Liters));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private int? _km;
        public string Km
        {
            get
            {
                if (_km.HasValue) return _km.ToString();
                return string.Empty;
            }
            set
            {
                // Same parse-and-truncate rule as Liters, e.g. "12345.9" stores 12345.
                if (string.IsNullOrEmpty(value)) _km = null;
                else _km = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(Km));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private bool _fullTank;
        public bool FullTank
        {
            get
            {
                return _fullTank;
            }
            set
            {
                _fullTank = value;
                OnPropertyChanged(nameof(FullTank));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string Remarks
        {
            get
            {
                return _remarks;
            }
            set
            {
                _remarks = value;
                OnPropertyChanged(nameof(Remarks));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private string _internalRemark;
        /// <summary>
        /// Starts null, unlike _remarks, which starts empty, and its setter is the only one here
        /// that does not re-raise IsValid.
        /// </summary>
        public string InternalRemark
        {
            get
            {
                return _internalRemark;
            }
            set
            {
                _internalRemark = value;
                OnPropertyChanged(nameof(InternalRemark));
            }
        }
        
        /// <summary>
        /// Liters and Km must both hold a parsed number; zero or negative values pass, and card
        /// type, location, full tank and remarks are optional.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Liters)
            && !string.IsNullOrEmpty(Km);
    }
}
