/*
 * Sends a "1WorkAtHome" record built from the inherited CHR and time fields, reports the outcome
 * on the master message bar and goes back to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class DataExtractionAndLoadingViewModel: CHRAndTimeFormModel
    {
        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // This form has no remarks, so Message is empty and IllnessReplacement is false.
            // TorvivioMessage joins only CHR and minutes, e.g. "Dataudtræk og indlæsning,
            // CHR:12345, Tid:30min".
            var data = new TelleBex.Base.Models.SendData
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "1WorkAtHome",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = TelleBex.Base.Models.InfoTypes.Auto,
                Message = "",
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = "Dataudtræk og indlæsning, CHR:" + CHR + ", Tid:" + TimeInMinutes +"min",
                   
            };

            // A false result from SendBelnebexInfoByInfoType shows the error text with isSuccess
            // false. In either case loading is cleared and navigation follows.
            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Dataudtræk og indlæsning er sendt");
            else MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Dataudtræk og indlæsning", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }
    }
}
