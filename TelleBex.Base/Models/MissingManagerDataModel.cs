/*
 * CHR mirrors Title, and TimeStamp derives from the nullable LogDate, so the row exposes those
 * names without storing them.
 */
using System;

namespace TelleBex.Base.Models
{
    public class MissingManagerDataModel
    {
        public string CHR => Title;
        /// <summary>
        /// A null LogDate reads as DateTime.MinValue, which cannot be told apart from a real
        /// minimum value.
        /// </summary>
        public DateTime TimeStamp => LogDate ?? DateTime.MinValue;

        public string Title { get; set; }
        public string Address { get; set; }
        public string Type { get; set; }
        public int? Distance { get; set; }
        public string GpsType { get; set; }
        public DateTime? LogDate { get; set; }
        public string Time { get; set; }
        public string SubType { get; set; }
        public string Remarks { get; set; }
    }
}
