/*
 * Sends the approval through the inherited Approve method, using the "1Main" function type with
 * the ApproveLastDay flag and Remarks. It then shows the result and returns to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using System.Collections.Generic;
using TelleBex.XamarinApp.Views;
using System.Threading.Tasks;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class ApprovalViewModel : ApprovalFormModel
    {
        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            if (await Approve(ApproveLastDay, Remarks, "1Main"))  MasterBindingContext.SetMessage("Tur data godkendelse sendt");
            else MasterBindingContext.SetMessage("Der skete en fejl, kunne ikke afsende tur data godkendelse", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }

        /// <summary>
        /// Delegates to the base GetMissingManagerData and returns its list as is.
        /// </summary>
        public async Task<List<MissingManagerDataModel>> GetMissingRegistrations(DateTime fromDate) 
        {
            return await GetMissingManagerData(14);
        }
    }
}
