/*
 * Holds a form's CHR, date and time, duration, a flag and two remark texts, raising
 * OnPropertyChanged on each set. Setting CHR starts an unawaited lookup through the base class;
 * its reply goes to Info, which drives ShowInfo, but only while CHR still matches. Date and Time
 * are merged into DateAndTime whenever either is set. IsValid needs a CHR and a duration, and two
 * auto-properties hold training settings without notification.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerAndRemarksFormModel : BaseViewFormModel
    {

        private bool _showDateAndTimeSelection;
        private string _remarks = "";
        private string _internalRemark;
        private int? _timeInMinutes;
        private bool _illnessReplacer;
        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }

        /// <summary>
        /// Public field updated only by the Date and Time setters, with no change notification;
        /// before either runs it holds the construction time with milliseconds.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Combines the day of _date with the hours, minutes and seconds of _time: a Time
                // of 11:20:05 gives that day at 11:20:05 whatever time of day Date carries.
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

                // Not awaited, so the setter returns before Info changes; Info is updated once the
                // lookup completes.
                getInfo(_chr);
            }
        }

        private string _info = "";
        /// <summary>
        /// A null or empty id skips the lookup and clears Info.
        /// </summary>
        private async Task getInfo(string id)
        {
            if(!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                // Ignores the reply if CHR has since changed, so a slower earlier lookup cannot
                // replace Info for the current value.
                if (id == _chr) Info = info;
            }
            else Info = "";
        }
        public string Info {
            get => _info;
            set {
                _info = value;
                OnPropertyChanged(nameof(Info));
                OnPropertyChanged(nameof(ShowInfo));
            }
        }

        public bool ShowInfo {
            get => !string.IsNullOrEmpty(_info);
        }
        
        
        public string TimeInMinutes
        {
            get
            {
                if (_timeInMinutes.HasValue)
                {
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
                    // Current-culture parse then truncation toward zero: "3.5" gives 3. Text that
                    // does not parse leaves null, and IsValid turns false.
                    _timeInMinutes = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        
        public bool IllnessReplacer
        {
            get => _illnessReplacer;
            set { 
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
                OnPropertyChanged(nameof(IsValid));
            }
        }
        public string InternalRemark
        {
            get => _internalRemark;
            set
            {
                _internalRemark = value; OnPropertyChanged(nameof(InternalRemark));
            }
        }

        /// <summary>
        /// Only CHR and a non-empty duration; the flag, remarks, training settings and date fields
        /// are ignored, and "0" minutes passes.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
        
        /// <summary>
        /// Auto-properties: setting them raises no change notification. ShowTraining is virtual, so
        /// a subclass may override it.
        /// </summary>
        public bool Training { get; set; } = false;

        public virtual bool ShowTraining { get; set; } = false;
    }
}
