using System.Threading.Tasks;

namespace TelleBex.XamarinApp.Helpers
{
    /// <summary>
    /// A modal page that handles the hardware back button itself; true means it was handled.
    /// </summary>
    public interface IHandleBackButton
    {
        Task<bool> HandleBackButtonAsync();
    }
}
