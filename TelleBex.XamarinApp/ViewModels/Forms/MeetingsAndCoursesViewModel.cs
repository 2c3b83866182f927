/*
 * Sends meeting and course time that is not tied to a herd as BELNEBEXDayInfo with function type
 * "6Main". SendCommand sets IsLoading, builds SendData with CHR "0", the entered minutes,
 * DateAndTime and remarks, awaits SendBelnebexInfoByInfoType, reports the outcome with SetMessage,
 * clears IsLoading and opens RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class MeetingsAndCoursesViewModel : TimeAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Remarks goes to both Message and TorvivioMessage; InternalRemark goes only to its own
            // field.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "6Main",
                Approved = false,
                CHR = "0",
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
                TorvivioMessage = $"Møder og kurser, CHR:0, Tid:{TimeInMinutes}min ,{Remarks}",
            };
            // The literal "CHR:0" in TorvivioMessage matches the CHR value "0" sent in the record;
            // e.g. 90 minutes with remark "kursus" gives "Møder og kurser, CHR:0, Tid:90min
            // ,kursus".
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Møder og kurser sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Møder og kurser", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
