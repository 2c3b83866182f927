/*
 * Holds the input of a form with an assistant id, a date and time, a duration in minutes and two
 * remark texts, and raises OnPropertyChanged from each property setter so bound views refresh.
 * Setting Assistant starts a lookup through the base class whose text lands in Info, which in turn
 * drives ShowInfo. Date and Time are kept in separate fields and merged into DateAndTime whenever
 * either is set. IsValid needs only a duration and an assistant id.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class AssistantAndTimeAndRemarksFormModel : BaseViewFormModel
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
        /// A public field recomputed by the Date and Time setters; being a field, it raises no
        /// change notification. Until either setter runs it holds the construction instant,
        /// milliseconds included; afterwards its milliseconds are zero.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Takes only the day from _date and only hours, minutes and seconds from _time, so
                // a Date carrying 09:15 and a Time of 14:30:15 give that day at 14:30:15; a
                // TimeSpan's days part and fractions of a second are dropped.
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

        private string _assistant = "";
        public string Assistant
        {
            get => _assistant;
            set
            {
                _assistant = value;
                OnPropertyChanged(nameof(Assistant));
                OnPropertyChanged(nameof(IsValid));

                // Starts the info lookup without awaiting it, so the setter returns straight away
                // and Info is filled in later. Of overlapping lookups only the current id's reply is kept.
                getInfo(_assistant);
            }
        }

        private string _info = "";
        /// <summary>
        /// An empty or null id clears Info.
        /// </summary>
        private async Task getInfo(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                if (id == _assistant) Info = info;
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
            // Reads the field, so it stays in step with Info because the Info setter raises
            // ShowInfo as well.
            get => !string.IsNullOrEmpty(_info);
        }


        public string TimeInMinutes
        {
            get
            {
                // The getter formats the stored int, so the text can differ from what was typed:
                // after setting "007" this returns "7".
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
                    // The text is parsed with the current culture and then truncated toward zero,
                    // so "12.9" becomes 12 and "-0.5" becomes 0. Text that is not a number clears
                    // the value.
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
        /// Remarks, InternalRemark, the date fields and the date/time switch play no part. A time
        /// of "0" or a negative number still counts, since only emptiness is tested.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(TimeInMinutes) 
            && !string.IsNullOrEmpty(Assistant);
    }
}
