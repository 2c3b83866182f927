/*
 * Holds a form's CHR, date and time, duration, a flag and an int Rate, raising OnPropertyChanged
 * on each set. Setting CHR starts an unawaited lookup via the base class whose reply lands in Info
 * and ShowInfo. Date and Time are merged into DateAndTime whenever either is set. Rate is set
 * through SetRateCommand and drives three Color properties, one each for the values 1, 2 and 3.
 * IsValid needs a CHR and a duration.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerAndRateFormModel : BaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        private int? _timeInMinutes;
        /// <summary>
        /// Starts at 2, so IfRateIsMedium is the one in the first color until another rate is set.
        /// </summary>
        private int _rate = 2;
        private bool _illnessReplacer;
        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }

        /// <summary>
        /// Plain field refreshed by the Date and Time setters; it raises no notification and keeps
        /// the construction time, milliseconds included, until one of them runs.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Day from _date, whole hours, minutes and seconds from _time: a Date holding
                // 08:00 and a Time of 17:45:30 give that day at 17:45:30.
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

                // The lookup is started without awaiting it. Info updates asynchronously; an empty
                // CHR clears it.
                getInfo(_chr);
            }
        }

        private string _info = "";
        private async Task getInfo(string id)
        {
            if(!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                // Replies for an id that is no longer the current CHR are dropped, so a slow
                // lookup for an old value cannot overwrite Info for the new one.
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
                    // Parsed with the current culture and truncated, so "15.6" gives 15.
                    // Non-numeric text clears the time.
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
        
        public int Rate
        {
            get => _rate;
            set {
                _rate = value; 

                OnPropertyChanged(nameof(Rate));
                // The three color properties are computed from _rate, so each is re-announced for
                // bound views to re-read its highlight.
                OnPropertyChanged(nameof(IfRateIsLow));
                OnPropertyChanged(nameof(IfRateIsMedium));
                OnPropertyChanged(nameof(IfRateIsHigh));
                
                OnPropertyChanged(nameof(IsValid));
            }
        }
        /// <summary>
        /// Each read builds a new Command. Convert.ToInt32 turns a string parameter such as "3"
        /// into 3; a null parameter gives 0, which matches none of the color rules.
        /// </summary>
        public ICommand SetRateCommand => new Command((param) => {
                Rate = Convert.ToInt32(param);
            });
        
        /// <summary>
        /// The first color when _rate is 1 and the second otherwise; the Medium and High variants
        /// do the same for 2 and 3, so at most one of the three shows the first color.
        /// </summary>
        public Color IfRateIsLow => _rate == 1 ? Color.FromHex("#357b64") : Color.FromHex("#1D1D1D");
        public Color IfRateIsMedium => _rate == 2 ? Color.FromHex("#357b64") : Color.FromHex("#1D1D1D");
        public Color IfRateIsHigh => _rate == 3 ? Color.FromHex("#357b64") : Color.FromHex("#1D1D1D");

        /// <summary>
        /// Rate, the flag and the date fields do not affect validity.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
