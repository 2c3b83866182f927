/*
 * LastEventDate is nullable, and ConnectionStatus is a raw int with no enum attached.
 */
using System;

namespace TelleBex.Base.Models
{
    public class SignalStatusModel
    {
        public DateTime? LastEventDate { get; set; }
        public string LastEventType { get; set; }
        public int ConnectionStatus { get; set; }
    }
}
