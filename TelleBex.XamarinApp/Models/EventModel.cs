/*
 * Holds one event's details for display. It declares PropertyChanged, but the auto-properties
 * never raise it; only OnPropertyChanged does, and nothing here calls it.
 */
using Xamarin.Forms;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TelleBex.XamarinApp.Models
{
    public class EventModel : INotifyPropertyChanged
    {
        public string Title { get; set; }
        public string Address { get; set; }
        public string Type { get; set; }
        public string Distance { get; set; }
        public string GpsType { get; set; }
        public DateTime LogDate { get; set; }
        public TimeSpan Time { get; set; }
        public string SubType { get; set; }
        public string Remark { get; set; }
        public bool AprovedByUser { get; set; }
        public string Id { get; set; }
        public string StatusID { get; set; }
        public string Message { get; set; }
        public string CHR { get; set; }
        /// <summary>
        /// Day and month with two digits each, e.g. the fifth of March gives "05-03"; the year is
        /// not shown.
        /// </summary>
        public string FormattedDate => LogDate.ToString("dd-MM");
        /// <summary>
        /// Uses the hours component only, so a span of one day, 2 hours and 30 minutes gives
        /// "02:30".
        /// </summary>
        public string FormattedTime => Time.ToString(@"hh\:mm");
        public string Icon { get; set; }
        public string BackgroundColor { get; set; }
        public string SelectionIcon { get; set; } = "mdi-apple-keyboard-control";

        public event PropertyChangedEventHandler PropertyChanged ;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
