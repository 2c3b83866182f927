/*
 * Holds a form's CHR, date and time, duration, a flag and a remark chosen from RemarkList, plus
 * free-text and internal remarks, raising OnPropertyChanged on each set. Choosing the entry whose
 * Key is "Andet" turns on ShowRemarks, and from then on IsValid also needs Remarks filled in.
 * Setting CHR starts an unawaited lookup through the base class, whose reply fills Info and
 * ShowInfo if CHR still matches. Date and Time are merged into DateAndTime whenever either is set.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerAndRemarkListFormModel : BaseViewFormModel
    {

        /// <summary>
        /// Options offered for SelectedRemark; null until assigned.
        /// </summary>
        private KeyValueModel[] _remarkList;
        private string _remarks = "";
        private string _internalRemark;
        private KeyValueModel _selectedRemark;
        public KeyValueModel[] RemarkList
        {
            get => _remarkList;
            // Replacing the list leaves SelectedRemark as it was.
            set { _remarkList = value; 
                OnPropertyChanged(nameof(RemarkList)); 
                OnPropertyChanged(nameof(ShowRemarks)); 
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public KeyValueModel SelectedRemark
        {
            get => _selectedRemark;
            set
            {
                // ShowRemarks and IsValid are re-announced because both are computed from the
                // selection.
                _selectedRemark = value;
                OnPropertyChanged(nameof(SelectedRemark));
                OnPropertyChanged(nameof(ShowRemarks));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        /// <summary>
        /// With the "Andet" entry selected and Remarks empty, IsValid is false even when CHR and a
        /// time are set.
        /// </summary>
        public bool ShowRemarks
        {
            // An exact, case-sensitive comparison of Key with "Andet"; a null selection gives
            // false.
            get => SelectedRemark != null && SelectedRemark.Key == "Andet";
        }

        private bool _showDateAndTimeSelection;
        private int? _timeInMinutes;
        private bool _illnessReplacer;

        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }

        /// <summary>
        /// Plain field rewritten by the Date and Time setters with no notification; until then it
        /// holds the construction time with its milliseconds.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Keeps only the day from _date and only whole hours, minutes and seconds from
                // _time; a Time of 09:05:40.7 yields that day at 09:05:40.
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged(nameof(Date));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private TimeSpan _time = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        public TimeSpan Time
        {
            get => _time;
            set
            {
                _time = value;
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged(nameof(Time));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private string _chr = "";
        public string CHR
        {
            get => _chr;
            set
            {
                _chr = value;
                OnPropertyChanged(nameof(CHR));
                OnPropertyChanged(nameof(IsValid));

                // Starts an unawaited lookup, and Info is filled in when it completes. Empty CHR
                // skips the lookup and clears Info.
                getInfo(_chr);
            }
        }

        private string _info = "";
        private async Task getInfo(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                // Drops the reply if CHR changed while the lookup ran, so an older lookup
                // finishing late cannot overwrite Info for the current CHR.
                if (id == _chr) Info = info;
            }
            else Info = "";
        }
        public string Info
        {
            get => _info;
            set
            {
                _info = value;
                OnPropertyChanged(nameof(Info));
                OnPropertyChanged(nameof(ShowInfo));
            }
        }

        public bool ShowInfo
        {
            get => !string.IsNullOrEmpty(_info);
        }


        public string TimeInMinutes
        {
            get
            {
                if (_timeInMinutes.HasValue)
                {
                    // Reads back the stored int, so "010" typed in shows as "10".
                    return _timeInMinutes.ToString();
                }
                return string.Empty;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _timeInMinutes = null;
                }
                else
                {
                    // Current-culture parse then truncation, so "12.4" gives 12. Non-numeric text
                    // clears it.
                    _timeInMinutes = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public bool IllnessReplacer
        {
            get => _illnessReplacer;
            set
            {
                _illnessReplacer = value;
                OnPropertyChanged(nameof(IllnessReplacer));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string Remarks
        {
            get => _remarks;
            set
            {
                _remarks = value;
                OnPropertyChanged(nameof(Remarks));
                // Needed here because IsValid demands Remarks whenever ShowRemarks is true.
                OnPropertyChanged(nameof(IsValid));
            }
        }
        public string InternalRemark
        {
            get => _internalRemark;
            set
            {
                // Starts as null, unlike Remarks, and is not part of IsValid.
                _internalRemark = value; OnPropertyChanged(nameof(InternalRemark));
            }
        }

        /// <summary>
        /// It is complete only if CHR and time are entered, a remark is selected and its Value
        /// renders as non-empty text, and free-text remarks are filled when ShowRemarks is true.
        /// The method is virtual so that subclasses can change the rule. A null Value counts as no
        /// choice.
        /// </summary>
        public virtual bool IsValid => 
            !string.IsNullOrEmpty(CHR) && !string.IsNullOrEmpty(TimeInMinutes) 
            && !(SelectedRemark == null || string.IsNullOrEmpty(SelectedRemark.Value?.ToString()) || (ShowRemarks && string.IsNullOrEmpty(Remarks)));
    }
}
