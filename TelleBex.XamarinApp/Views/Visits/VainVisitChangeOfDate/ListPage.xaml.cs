/*
 * Builds a menu page whose binding context is a fixed two-item array, where each item carries an
 * Id, display text, a colour and a GoTo factory for the matching details page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Views.Visits.VainVisitChangeOfDate.VainVisit;
using TelleBex.XamarinApp.Views.Visits.VainVisitChangeOfDate.ChangeOfDate;

namespace TelleBex.XamarinApp.Views.Visits.VainVisitChangeOfDate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        #region Constructor

        public ListPage()
        {
            InitializeComponent();

            Title = "Forgæves besøg / Ændring af dato";

            // The GoTo lambdas build a new DetailsPage only when invoked, not here, and each call
            // yields a fresh page; the namespace prefixes are needed because both imported
            // namespaces define a class named DetailsPage.
            BindingContext = new[]
            {
                new Models.ListItemModel() { Id = "FOB", Name = "Forgæves besøg", Color = "#89c391", Description = "Hvis kunden ikke tilgængelig, eller vare ikke er klar", GoTo = () => new VainVisit.DetailsPage() },
                new Models.ListItemModel() { Id = "ÆND", Name = "Ændring af dato", Color = "#89c391", Description = "Hvis du har fået en ny dato for afhentning, eller levering", GoTo = () => new ChangeOfDate.DetailsPage() }
            };
        }

        #endregion
    }
}
