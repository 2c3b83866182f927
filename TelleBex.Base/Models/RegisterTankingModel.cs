/*
 * Tanking input: CurrentKM is a string and FuelVolumen a double, the same types SendData uses for
 * those fields.
 */
namespace TelleBex.Base.Models
{
    public class RegisterTankingModel
    {
        public string CurrentKM { get; set; }
        public double FuelVolumen { get; set; }
        public string FuelBrand { get; set; }
        public string FuelLocation { get; set; }
        public bool FullTank { get; set; }
        public string Message { get; set; }

        public string FunctionType { get; set; }
    }
}
