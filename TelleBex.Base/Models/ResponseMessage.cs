/*
 * ResponseMessageType uses 1 for success and 9999 for error, so its default value 0 matches
 * neither.
 */
namespace TelleBex.Base.Models
{
    public class ResponseMessage
    {
        public ResponseMessageType ResponseMessageType { get; set; }
        public string Message { get; set; }
        public string d { get; set; }
    }

    public enum ResponseMessageType
    {
        Success = 1,
        Error = 9999
    }
}
