/*
 * Holds a form's CHR, date and time, duration and two remark texts, raising OnPropertyChanged on
 * each set. Setting CHR starts an unawaited lookup through the base class whose reply, kept only
 * if CHR still matches, fills Info and so ShowInfo. Date and Time are merged into DateAndTime
 * whenever either is set. IsValid needs only a CHR and a duration.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndRemarksFormModel : BaseViewFormModel
    {

        private bool _showDateAndTimeSelection;
        private string _remarks = "";
        private string _internalRemark;
        private int? _timeInMinutes;
        
        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }

        /// <summary>
        /// A plain field, so assigning it raises no notification; the Date and Time setters
        /// overwrite it, dropping milliseconds.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Takes the day from _date and whole hours, minutes and seconds from _time; a Date
                // holding 23:59 and a Time of 06:10:00 give that day at 06:10.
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

                // Not awaited: the setter returns at once and Info changes later, once the lookup
                // finishes.
                getInfo(_chr);
            }
        }

        private string _info = "";
        /// <summary>
        /// A null or empty id clears Info, so clearing CHR hides the previous Info.
        /// </summary>
        private async Task getInfo(string id)
        {
            if(!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                // Keeps the reply only if CHR is still the id that was looked up, so a late answer
                // for an earlier value is discarded.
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
                    // Reads back the stored int, so "0030" typed in becomes "30".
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
                    // A culture-dependent parse followed by truncation: "20.75" gives 20.
                    // Non-numeric text clears the time.
                    _timeInMinutes = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(TimeInMinutes));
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
        /// Remarks and InternalRemark are optional; a duration of "0" or a negative number passes
        /// because only emptiness is checked.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(CHR) && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
