/*
 * Sends non-billable home work on a herd as BELNEBEXDayInfo with function type "12WorkAtHome".
 * SendCommand sets IsLoading, fills SendData from CHR, minutes, DateAndTime, the illness-replacer
 * flag and both remark fields, awaits SendBelnebexInfoByInfoType, reports the outcome with
 * SetMessage, then clears IsLoading and navigates to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class NotBillableOnCHRAtHomeViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Each send gets a new Guid as UID. Rate is fixed at 1; with CHR "123", 25 minutes and
            // remark "x", TorvivioMessage ends "CHR:123, Tid:25min ,x".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "12WorkAtHome",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Ej fakturerbar på CHR hjemme, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Ej fakturerbar på CHR hjemme er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Ej fakturerbar på CHR hjemme", false);
            }
            // Reset in both outcomes before leaving the form.
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
