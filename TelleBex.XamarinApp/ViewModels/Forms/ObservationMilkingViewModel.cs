/*
 * Sends an observed milking on a herd as BELNEBEXDayInfo. SendCommand sets IsLoading, builds
 * SendData from CHR, minutes, DateAndTime and both remark fields, awaits
 * SendBelnebexInfoByInfoType, shows the result through SetMessage, clears IsLoading and navigates
 * to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class ObservationMilkingViewModel : CHRAndTimeAndRemarksFormModel
    {
        /// <summary>
        /// Expression-bodied, so every read builds a new RelayCommand over the same lambda.
        /// </summary>
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Function type "6Other". Remarks appears in both Message and TorvivioMessage.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "6Other",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Observation malkning, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            // IllnessReplacement stays false and Rate 1. The bool result only picks the message;
            // navigation to RootListPage follows either way.
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Observation malkning er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Observation malkning", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
