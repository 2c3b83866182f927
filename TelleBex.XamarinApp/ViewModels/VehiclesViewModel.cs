/*
 * Loads the logged-in user's vehicles for a picker. When one is chosen, or only one exists and
 * auto-redirect is on, it stores that vehicle on the user state and navigates to the root list
 * page.
 */
using TelleBex.Base;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.ViewModels.Core;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels
{
    public class VehiclesViewModel:BaseViewModel
    {

        private VehicleModel[] _vehicles;
        private VehicleModel _vehicleSelected;

        /// <summary>
        /// GetVehicles is async void, so the constructor returns before the list arrives, and
        /// Vehicles stays null until then.
        /// </summary>
        public VehiclesViewModel(bool autoRedirectIfOneVehicle = true) {
            GetVehicles(autoRedirectIfOneVehicle);
        }

        public async void GetVehicles(bool autoRedirectIfOneVehicle) {

            MasterBindingContext.IsLoading = true;
            Vehicles = await Fetch.Get<VehicleModel[]>("auth/vehicles", GetState<Models.UserDataModel>("user").ToQueryParams());
            MasterBindingContext.IsLoading = false;

            // With auto-redirect on and exactly one vehicle, the picker is skipped and that
            // vehicle is applied directly.
            if (autoRedirectIfOneVehicle && Vehicles.Length == 1) UpdateUserStateWithVehicleInfoAndGoToRootList(Vehicles[0]); 
        }

        public VehicleModel[] Vehicles { get => _vehicles; set { _vehicles = value; OnPropertyChanged("Vehicles"); } }
        /// <summary>
        /// Only a non-null selection stores the vehicle and navigates; clearing the selection just
        /// stores null.
        /// </summary>
        public VehicleModel VehicleSelected { get => _vehicleSelected; set { _vehicleSelected = value; if(value != null) UpdateUserStateWithVehicleInfoAndGoToRootList(value); } }

        /// <summary>
        /// Reads the user, sets the vehicle ID and name, and writes the user back with SetState. It
        /// then hides the signal panel until the next status poll and opens the root list.
        /// </summary>
        void UpdateUserStateWithVehicleInfoAndGoToRootList(VehicleModel vehicle) { 
            var user = GetState<Models.UserDataModel>("user");
            user.VehicleId = vehicle.Id;
            user.VehicleName = vehicle.Name;
            SetState("user", user);

            MasterBindingContext.ShowSignalStatus = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);
        }
    }
}
