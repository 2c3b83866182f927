/*
 * Backs a form where the user picks one remark from a supplied key/value list and enters a minute
 * count, with free-text remarks and a date and time alongside. SelectedRemark and TimeInMinutes
 * together decide IsValid; RemarkList only supplies the choices and is not checked against the
 * selection. ShowRemarks is virtual so a derived form can hide the remarks field, and the
 * SelectedRemark setter re-raises it for overrides that depend on the selection.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class TimeAndRemarkListFormModel : Core.BaseViewFormModel
    {
        private TelleBex.Base.Models.KeyValueModel[] _remarkList;
        public TelleBex.Base.Models.KeyValueModel[] RemarkList
        {
            get
            {
                return _remarkList;
            }
            set
            {
                // Replacing the list leaves SelectedRemark untouched, so an earlier choice still
                // counts for IsValid even if the new list lacks it.
                _remarkList = value;
                OnPropertyChanged(nameof(RemarkList));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private string _remarks = "";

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

        private Base.Models.KeyValueModel _selectedRemark;
        public Base.Models.KeyValueModel SelectedRemark
        {
            get
            {
                return _selectedRemark;
            }
            set
            {
                // A null selection is allowed and makes IsValid false.
                _selectedRemark = value;
                OnPropertyChanged(nameof(SelectedRemark));
                OnPropertyChanged(nameof(ShowRemarks));
                OnPropertyChanged(nameof(IsValid));
            }
        }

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
                // Rebuilds DateAndTime from _date's day and _time's hour, minute and second;
                // Time's day component is ignored, and a negative Time throws
                // ArgumentOutOfRangeException.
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
        /// A public field updated only by the Date and Time setters; until one of them runs, it
        /// holds the clock reading from construction.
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
                // A current-culture double parse truncated to int: "30.5" stores 30, and "abc"
                // stores null.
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

        /// <summary>
        /// Always true here; only an override can hide the remarks.
        /// </summary>
        public virtual bool ShowRemarks
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A selected remark with a null Value counts as no choice.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(TimeInMinutes) && (SelectedRemark != null && !string.IsNullOrEmpty(SelectedRemark.Value?.ToString()));
    }
}
