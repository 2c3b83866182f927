/*
 * Holds the state of a form that records an assistant, a time in minutes, an illness-replacer
 * flag, public and internal remarks, and a date and time. Setting Assistant starts an asynchronous
 * lookup whose result fills Info, which in turn drives ShowInfo. The form counts as valid once
 * both a minute value and an assistant are present. The date, the time and the flags play no part
 * in that check.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class AssistantAndTimeAndIllnessReplacerAndRemarksFormModel : BaseViewFormModel
    {
        private string _remarks = "";
        private string _internalRemark;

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
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        /// <summary>
        /// Kept in step with Date and Time only when one of them is set; until then it holds the
        /// construction moment.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;
        private int? _timeInMinutes;
        private bool _illnessReplacer;

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        private TimeSpan _time = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        public TimeSpan Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                // Uses only the Hours, Minutes and Seconds of the span on the stored day, so any
                // Days and milliseconds are dropped.
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        private string _assistant = "";

        public string Assistant
        {
            get
            {
                return _assistant;
            }
            set
            {
                _assistant = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));

                // Not awaited: the setter returns before the lookup finishes and Info is set
                // later. An empty or null id clears Info.
                getInfo(_assistant);
            }
        }

        private string _info = "";
        private async Task getInfo(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                var info = await GetCHRorAssistentInfo(id);
                // The result is used only if Assistant still holds the same id, so a slower lookup
                // for an earlier id cannot overwrite Info for the current one.
                if (id == _assistant) Info = info;
            }
            else Info = "";
        }


        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                OnPropertyChanged();
                // ShowInfo is computed from _info, so it is notified whenever Info changes.
                OnPropertyChanged(nameof(ShowInfo));
            }
        }

        public bool ShowInfo
        {
            get
            {
                return !string.IsNullOrEmpty(_info);
            }
        }
        /// <summary>
        /// Exposes the nullable minute count as text; null shows as an empty string, which IsValid
        /// treats as missing.
        /// </summary>
        public string TimeInMinutes
        {
            get
            {
                if(_timeInMinutes != null)
                {
                    return _timeInMinutes.ToString();
                }
                return string.Empty;
            }
            set
            {
                double parsedMinutes;
                if(String.IsNullOrEmpty(value))
                {
                    _timeInMinutes = null;
                }
                else if(double.TryParse(value, out parsedMinutes))
                {
                    // Truncates toward zero: "12.7" gives 12 and "-3.9" gives -3. Parsing follows
                    // the current culture's number format.
                    _timeInMinutes = (int)parsedMinutes;
                }
                else
                {
                    // Text that does not parse clears the value rather than keeping the previous
                    // one, so the form becomes invalid.
                    _timeInMinutes = null;
                }
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        public bool IllnessReplacer
        {
            get
            {
                return _illnessReplacer;
            }
            set
            {
                _illnessReplacer = value;
                OnPropertyChanged();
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
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        public string InternalRemark
        {
            get
            {
                return _internalRemark;
            }
            set
            {
                _internalRemark = value;
                // IsValid is not notified because the internal remark has no part in validity.
                OnPropertyChanged();
            }
        }

        public bool IsValid
        {
            get
            {
                // Both checks go through the public getters; a null or empty Assistant or an
                // unparsed minute value makes this false.
                return !string.IsNullOrEmpty(TimeInMinutes) && !string.IsNullOrEmpty(Assistant);
            }
        }

    }
}
