/*
 * Backs a form with a minute count, free-text remarks, an internal remark and a date and time.
 * Each setter stores its value and raises PropertyChanged, and all but InternalRemark also
 * re-raise IsValid; Date and Time additionally rebuild DateAndTime from both parts. IsValid
 * depends on the minute count alone.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class TimeAndRemarksFormModel : Core.BaseViewFormModel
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
                // Keeps _date's day and _time's hour, minute and second, so a Time of 08:15:30.750
                // gives 08:15:30 because milliseconds are not passed on.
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

        /// <summary>
        /// Starts from its own clock reading, so before any Date or Time set it can differ from
        /// _date plus _time by the sub-second part.
        /// </summary>
        public System.DateTime DateAndTime = System.DateTime.Now;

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
                // Decimal text is truncated toward zero: "0.9" stores 0 and still counts as
                // entered.
                if (string.IsNullOrEmpty(value)) _timeInMinutes = null;
                else _timeInMinutes = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(TimeInMinutes));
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
        /// Any parsed minute count passes, including 0 and negatives; remarks are optional.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(TimeInMinutes);
    }
}
