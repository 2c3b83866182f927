using TelleBex.Base;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.ViewModels.Core;
using TelleBex.XamarinApp.Views;

namespace TelleBex.XamarinApp.ViewModels
{
    /// <summary>
    /// A view-model to hold business-logic for the LoginPage.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        #region Bind Properties

        /// <summary>
        /// The private backing members are auto-properties, not fields. Their setters raise
        /// nothing. Changes notify only through the public properties.
        /// </summary>
        private string _username { get; set; }
        /// <summary>
        /// The Username field from the View, <see cref="LoginPage"/>.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                OnPropertyChanged("Username");
                // IsValid depends on both fields, so each setter raises it as well.
                OnPropertyChanged("IsValid");
            }
        }

        private string _password { get; set; }
        /// <summary>
        /// The Password field, from the View <see cref="LoginPage"/>.
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                OnPropertyChanged("Password");
                OnPropertyChanged("IsValid");
            }
        }

        private bool _hasInvalidPassword { get; set; }
        /// <summary>
        /// An indicator to show that the user has entered an invalid password; this will set a property to show a messagebox in the view, requesting the user to try again.
        /// </summary>
        public bool HasInvalidPassword
        {
            get => _hasInvalidPassword;
            set
            {
                _hasInvalidPassword = value;
                OnPropertyChanged("HasInvalidPassword");
            }
        }


        /// <summary>
        /// Holds the command to call SignIn, which will make a network request to login and authenticate a userdevice; <see cref="SignIn"/>.
        /// </summary>
        public RelayCommand SignInCommand
        {
            get
            {
                // Each read builds a new RelayCommand around SignIn.
                return new RelayCommand(SignIn);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sends the UserDataModel, to the server for authentication.
        /// </summary>
        private async void SignIn()
        {
            // reset UI.
            HasInvalidPassword = false;

            // create model.
            var user = new UserDataModel()
            {
                Name = Username,
                Password = Password
            };

            // Loading is cleared before the result is handled, so the invalid-password flag shows
            // without the indicator.
            MasterBindingContext.IsLoading = true;

            // send request to sign in.
            var result = await Fetch.Post<bool>(url: "auth/checklogin", body: user);

            MasterBindingContext.IsLoading = false;
            // A false result from checklogin counts as wrong credentials.
            if (!result)
            {
                HasInvalidPassword = true;
            }
            else
            {
                //Vis menu
                MasterBindingContext.ShowMenu = true;

                // if validation of user succeeds.
                SetState("user", user);

                // navigate to the home-view.
                await MasterPage.GoTo(new VehiclesListPage(autoRedirectIfOneVehicle: true), addToHistory: true);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// This property is a function, olding logic about weither the ViewModel holds valid information, to be sent to the server. (username/password).
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password);

        #endregion
    }
}
