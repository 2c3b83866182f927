/*
 * Builds a DNA-test collection record from the form's remarks, time and date, sends it, reports
 * the outcome on the master page and then returns to the root list.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms.Visits
{
    public class DnaTestViewModel : TimeAndRemarksFormModel
    {
        #region CONSTRUCTOR
        public DnaTestViewModel()
        {
            // Lets the user pick a date and time, which is sent as the record's TimeStamp.
            ShowDateAndTimeSelection = true;
        }
        #endregion

        #region PROPERTIES
        #endregion

        #region METHODS
        #endregion

        #region COMMANDS
        public RelayCommand SendCommand
        {
            get
            {
                // A new command is created on each read of the property, and its async body runs
                // once per execution.
                return new RelayCommand(async () =>
                {
                    MasterBindingContext.IsLoading = true;
                    // Each send gets a fresh GUID as its UID; with TimeInMinutes 15 the summary
                    // reads "Indsamling af DNA-test, Tid:15 min.", and the boolean result picks
                    // the success or error message.
                    if (await SendBelnebexInfoByInfoType(new SendData
                    {
                        UID = Guid.NewGuid().ToString(),
                        FunctionType = "2DnaTest",
                        Approved = false,
                        CHR = "",
                        FuelVolumen = 0,
                        FullTank = false,
                        IllnessReplacement = false,
                        InfoType = InfoTypes.Send,
                        Message = Remarks,
                        InternalRemark = InternalRemark,
                        NumberOfSamples = 0,
                        Rate = 1,
                        Time = Convert.ToDouble(TimeInMinutes),
                        TimeStamp = DateAndTime,
                        TorvivioMessage = "Indsamling af DNA-test" + $", Tid:{TimeInMinutes} min.",
                    }))
                        MasterBindingContext.SetMessage("Indsamling af DNA-test er sendt", true);
                    else
                        MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Indsamling af DNA-test", false);

                    MasterBindingContext.IsLoading = false;
                    // Navigation happens after either outcome, once the loading flag is cleared.
                    MasterPage.GoTo(new RootListPage(), true, false, true);
                });
            }
        }
        #endregion
    }
}
