/*
 * Pairs a Name with a Password, both plain strings.
 */
namespace TelleBex.Base.Models
{
    public class UserInfoModel
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
