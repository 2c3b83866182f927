/*
 * Values gathered for a registration. SendManagerInfoV3 posts only some of these properties and
 * names the JSON keys after them, so the tanking, approval, device and description fields are not
 * sent by that call.
 */
using System;

namespace TelleBex.Base.Models
{
    public class SendData
    {
        public string UID { get; set; }
        public string FunctionType { get; set; }
        public InfoTypes InfoType { get; set; }
        public MessageType StatusType { get; set; }

        /// <summary>
        /// StatusId and CHR never return null: a null assignment reads back as an empty string, so
        /// serializers write "" rather than null.
        /// </summary>
        public string StatusId { get { return _statusId??""; } set { _statusId = value; } }
        public string TorvivioMessage { get; set; }
        public string VehicleId { get; set; }
        public string CHR { get { return _chr??""; } set { _chr = value; } }
        public DateTime TimeStamp
        {
            // The getter resets Kind to Unspecified, so a UTC or local value is written to JSON
            // with no offset or Z suffix.
            get => DateTime.SpecifyKind(_timeStamp, DateTimeKind.Unspecified);
            set => _timeStamp = value;
        }
        public double Time { get; set; }
        public string Description { get; set; }
        public string Message { get; set; }
        public string InternalRemark { get; set; }
        public int Rate { get; set; }
        public bool Training { get; set; }

        public bool Approved { get; set; }
        public bool FullTank { get; set; }
        public string FuelBrand { get; set; }
        public string FuelLocation { get; set; }
        public string CurrentKM { get; set; }
        public double FuelVolumen { get; set; }
        public int NumberOfSamples { get; set; }
        public bool IllnessReplacement { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// SendManagerInfoV3 sends a value of 0 as 1.
        /// </summary>
        public int Days { get; set; }

        public bool IsWholeTrip { get; set; }
        private string _chr = "";
        private string _statusId="";
        private DateTime _timeStamp;
    }
}
