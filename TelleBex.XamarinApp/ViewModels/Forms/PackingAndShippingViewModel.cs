/*
 * Sends packing and shipping time for a herd as BELNEBEXDayInfo with function type "3WorkAtHome".
 * SendCommand sets IsLoading, builds SendData from CHR, minutes and DateAndTime, awaits
 * SendBelnebexInfoByInfoType, reports success or failure through SetMessage, clears IsLoading and
 * returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class PackingAndShippingViewModel : CHRAndTimeFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Message and InternalRemark are set to empty strings since this form has no remark
            // fields. TorvivioMessage ends after the minutes, e.g. "..., CHR:123, Tid:15min".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "3WorkAtHome",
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
                TorvivioMessage = $"Pakning og forsendelse(Eurofins), CHR:{CHR}, Tid:{TimeInMinutes}min"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Pakning og forsendelse(Eurofins) er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Pakning og forsendelse(Eurofins)", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
