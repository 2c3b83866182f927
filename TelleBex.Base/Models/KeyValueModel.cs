/*
 * One query parameter for ConvertParams; a null Value drops the pair.
 */
namespace TelleBex.Base.Models
{
    public class KeyValueModel
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
