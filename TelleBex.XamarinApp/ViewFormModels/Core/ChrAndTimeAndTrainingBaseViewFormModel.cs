/*
 * Form view model state for a CHR, a date, a time and a training flag. Setting Date or Time
 * rebuilds DateAndTime from the date part of one and the hours, minutes and seconds of the other.
 * Setting CHR starts a lookup whose text ends up in Info.
 */
using System;
using System.Threading.Tasks;

namespace TelleBex.XamarinApp.ViewFormModels.Core
{
    public class ChrAndTimeAndTrainingBaseViewFormModel : BaseViewFormModel
    {
        private string _chr = "";

        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                // Drops _date's own time of day and any milliseconds. For example, Time 14:30:05
                // combined with any Date gives that day at 14:30:05.
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged("Date");
                OnPropertyChanged("IsValid");
            }
        }

        public TimeSpan Time
        {
            get { return _time; }
            set
            {
                _time = value;
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged("Time");
                OnPropertyChanged("IsValid");
            }
        }

        private string _info = "";
        public string Info
        {
            get { return _info; }
            set { 
                _info = value;
                OnPropertyChanged("Info");
                OnPropertyChanged("ShowInfo");
            }
        }
        public bool ShowInfo { get {
            return !string.IsNullOrEmpty(Info);
        }}

        private DateTime _date = DateTime.Now;
        private TimeSpan _time = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        /// <summary>
        /// Starts as the current moment and is rebuilt only when Date or Time is set, not from the
        /// initial _date and _time.
        /// </summary>
        public DateTime DateAndTime { get; set; } = DateTime.Now;

        public string CHR
        {
            get { return _chr; }
            set {
                _chr = value;
                OnPropertyChanged("CHR");
                OnPropertyChanged("IsValid");
                // Started without awaiting, so the setter returns at once and Info updates when
                // the lookup finishes.
                GetInfo(_chr);
            }
        }
        private bool _training = false;
        public bool Training
        {
            get { return _training; }
            set {
                _training = value;
                OnPropertyChanged("Training");
                OnPropertyChanged("IsValid");
            }
        }

        public async Task GetInfo(string id){
            if(!string.IsNullOrEmpty(id)){
                var info = await GetCHRorAssistentInfo(id);
                // Discards a reply whose id no longer matches the current CHR, so a slow lookup
                // for "12" cannot overwrite the result for "123".
                if (id == _chr) Info = info;
            }
            else Info = "";
        }
}
}
