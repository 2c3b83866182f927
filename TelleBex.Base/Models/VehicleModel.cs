/*
 * The Id is a string, as are the vehicleId arguments that Fetch takes.
 */
namespace TelleBex.Base.Models
{
    public class VehicleModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
