using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    /// <summary>
    /// Sends planning time for a herd as a BELNEBEXDayInfo record. SendCommand sets IsLoading,
    /// builds SendData from CHR, minutes and DateAndTime with empty Message and InternalRemark,
    /// awaits SendBelnebexInfoByInfoType, reports through SetMessage, clears IsLoading and opens
    /// RootListPage.
    /// </summary>
    public class PlanningViewModel : CHRAndTimeFormModel
    {
        /// <summary>
        /// A new RelayCommand is built on each read of this property.
        /// </summary>
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Function type "4WorkAtHome". TorvivioMessage has no remarks suffix, so it ends after
            // "min".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "4WorkAtHome",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = "",
                InternalRemark = "",
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Planlægning, CHR:{CHR}, Tid:{TimeInMinutes}min"
            };
            // With CHR "123" and 50 minutes, the record carries Time 50 and Rate 1. The user lands
            // on RootListPage whether or not the send succeeded.
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Planlægning er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Planlægning", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
