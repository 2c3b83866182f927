/*
 * Sends a private visit as InfoType PrivateVisit with function type "5Other", Rate 0 and the
 * IsWholeTrip flag. The constructor marks the form valid before any input. SendCommand then builds
 * SendData, awaits SendBelnebexInfoByInfoType, shows the outcome, clears IsLoading and returns to
 * RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class PrivateVisitViewModel : CHRAndTimeFormModel
    {
        public PrivateVisitViewModel()
        {
            // Marks the form valid from the start, which fits the handling of empty time below.
            SetIsValid(true);
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "5Other",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.PrivateVisit,
                Message = "",
                InternalRemark = "",
                NumberOfSamples = 0,
                Rate = 0,
                Time = TimeInMinutes != "" ? Convert.ToDouble(TimeInMinutes) : 0,
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Privat besøg",
                IsWholeTrip = IsWholeTrip,
                StatusId = ""
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Privat besøg er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Privat besøg", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
