using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.Views;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.ViewModels.Core
{
    /// <summary>
    /// View model for the base page, containing all the base properties. These are bound and accessible
    /// globally, so we don't need to rebind them on every page.
    /// </summary>
    public class BaseViewModel : ObservableObject
    {
        public MasterViewModel MasterBindingContext
        {
            // Casts fail if the main page is not a MasterPage or its binding context is not a
            // MasterViewModel.
            get => (MasterViewModel)MasterPage.BindingContext;
            set => MasterPage.BindingContext = value;
        }
        public MasterPage MasterPage => (MasterPage)Application.Current.MainPage;

        public void ClearState(string key) => Preferences.Remove(key);

        /// <summary>
        /// Values are stored as JSON strings, so GetState must read them back with a matching type.
        /// </summary>
        public void SetState(string key, object value)
            => Preferences.Set(key, JsonConvert.SerializeObject(value));

        /// <summary>
        /// The fallback is serialized too; with no fallback and no stored key, this deserializes
        /// the JSON text null.
        /// </summary>
        public T GetState<T>(string key, object fallbackValue = null)
            => JsonConvert.DeserializeObject<T>(Preferences.Get(key, JsonConvert.SerializeObject(fallbackValue)));

    }
}
