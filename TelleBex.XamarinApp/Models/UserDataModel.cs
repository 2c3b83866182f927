/*
 * Holds the signed-in user's credentials and vehicle. ToQueryParams turns Name, Password and
 * VehicleId into request parameters keyed Username, Password and VehicleId, leaving out
 * VehicleName.
 */
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.Models
{
    public class UserDataModel
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string VehicleId { get; set; }
        public string VehicleName { get; set; }

        public KeyValueModel[] ToQueryParams()
        {
            return new KeyValueModel[]
            {
                new KeyValueModel
                {
                    // Keys start with a capital here, as in SendMessage, while most other requests
                    // in BaseViewFormModel spell them in lowercase.
                    Key = "Username",
                    Value = Name
                },
                new KeyValueModel
                {
                    Key = "Password",
                    Value = Password
                },
                new KeyValueModel
                {
                    Key = "VehicleId",
                    Value = VehicleId
                },
            };
        }

    }
}
