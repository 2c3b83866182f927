/*
 * Sends one SendData record built from the inherited time, remarks and internal-remark fields,
 * then reports success or failure on the master message bar and navigates to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class AnnualTestingOfEquipmentViewModel : TimeAndRemarksFormModel
    {

        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // This form has no CHR input, so CHR is fixed to "0" and IllnessReplacement to false.
            // The summary text embeds the same literal "CHR:0", and UID is a fresh GUID per send.
            var isSucces = await SendBelnebexInfoByInfoType(new SendData
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "8Other",
                Approved = false,
                CHR = "0",
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.Auto,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = "Årlig afprøvning af udstyr, CHR:0, Tid:" + TimeInMinutes +"min ," + Remarks
            });
            if (isSucces)  MasterBindingContext.SetMessage("Årlig afprøvning af udstyr er sendt"); 
            else  MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Årlig afprøvning af udstyr", false);
            // The loading flag is cleared only after the message is set, just before navigating
            // away.
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }

    }
}
