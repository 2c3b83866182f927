/*
 * Holds the editable state of an approval form: a flag for showing date and time selection, a
 * date, a time, a last-day approval flag and remarks. Each setter stores its value and calls
 * OnPropertyChanged for itself and for IsValid. Setting Date or Time also rebuilds the public
 * DateAndTime field.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class ApprovalFormModel : BaseViewFormModel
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
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }
        /// <summary>
        /// Starts as the construction moment, read apart from the _date and _time defaults, so it
        /// only matches them once Date or Time is set.
        /// </summary>
        public DateTime DateAndTime = DateTime.Now;

        private DateTime _date = DateTime.Now;        
        public DateTime Date 
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                // Only the calendar day of the new value is kept; its time of day comes from
                // _time. A Date carrying 09:00 with _time at 14:30:15 yields that day at 14:30:15.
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
                // Only Hours, Minutes and Seconds are used, so a span of one day and two hours
                // gives 02:00:00 on _date.
                DateAndTime = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hours, _time.Minutes, _time.Seconds);
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }



        private bool _approveLastDay;
        public bool ApproveLastDay
        {
            get
            {
                return _approveLastDay;
            }
            set
            {
                _approveLastDay = value;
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

        public bool IsValid
        {
            get
            {
                // Returns true whatever the other fields hold.
                return true;
            }
        }

    }
}
