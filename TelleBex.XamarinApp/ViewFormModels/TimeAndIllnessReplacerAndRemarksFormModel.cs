/*
 * Holds a form with a minute count, an illness-replacer flag, remarks, an internal remark and a
 * date and time. Setters store values and raise change events, and Date and Time each rebuild
 * DateAndTime from both parts. Only the minute count affects IsValid, though most setters re-raise
 * it.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class TimeAndIllnessReplacerAndRemarksFormModel : Core.BaseViewFormModel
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
                // Combines _date's day with _time's hour, minute and second components: a Time of
                // 08:15:30 gives the chosen day at 08:15:30, while a Time of 25:00:00 has Hours 1
                // and so gives 01:00:00.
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
        /// A public field, not a property, so writing it raises no PropertyChanged; only the Date
        /// and Time setters keep it in step.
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
                // Under current-culture double parsing, text like "15.8" stores 15; empty or
                // unparseable text stores null and makes IsValid false.
                if (string.IsNullOrEmpty(value)) _timeInMinutes = null;
                else _timeInMinutes = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private bool _illnessReplacer;
        public bool IllnessReplacer
        {
            get
            {
                return _illnessReplacer;
            }
            set
            {
                // The flag does not affect IsValid; it is only stored and announced.
                _illnessReplacer = value;
                OnPropertyChanged(nameof(IllnessReplacer));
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
        /// Valid as soon as TimeInMinutes parses, whatever its sign; 0 passes, while empty or
        /// unparseable text fails.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(TimeInMinutes);
    }
}
