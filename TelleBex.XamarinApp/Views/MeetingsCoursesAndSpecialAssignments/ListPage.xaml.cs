/*
 * Section menu page: the constructor binds an array of five list items, each with a name,
 * description, tile colour and a GoTo lambda that builds its details page. The lambdas defer
 * construction until GoTo is invoked, and each invocation makes a new page. OnNavigatedTo sets the
 * master background to the same colour the tiles use.
 */
namespace TelleBex.XamarinApp.Views.MeetingsCoursesAndSpecialAssignments
{
    using Xamarin.Forms.Xaml;
    using TelleBex.XamarinApp.Models;
    using TelleBex.XamarinApp.CustomControls;
    using TelleBex.XamarinApp.ViewModels.Forms;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListPage : CustomContentPage
    {
        /// <summary>
        /// Builds the view, sets the section title and fills the tile list; the page has no view
        /// model of its own.
        /// </summary>
        public ListPage()
        {
            this.InitializeComponent();

            this.Title = "Møder, kurser og special opgaver";

            // Each Description is an interpolated string with no holes, so it is a plain constant;
            // the fourth Name comes from the view model's static Title and matches its page's
            // title.
            this.BindingContext = new []
            {
                new ListItemModel
                {
                    // Ids repeat across the tiles, since four share "BELNEBEX"; nothing here relies
                    // on Id being unique.
                    Id = "MOK",
                    Name = "Møder og kurser",
                    Description = $"Registrering af møder og for kunde",
                    Color = "#41aac9",
                    GoTo = () => new MeetingsAndCourses.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "BELNEBEX",
                    Name = "BELNEBEX diverse nyudvikling på CHR",
                    Description = $"Registrering af tid på nyudvikling på CHR",
                    Color = "#41aac9",
                    GoTo = () => new BELNEBEXMiscellaneousNewDevelopmentOnCHR.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "BELNEBEX",
                    Name = "BELNEBEX diverse nyudvikling på assistent",
                    Description = $"Registrering af tid på nyudvikling på assistent",
                    Color = "#41aac9",
                    GoTo = () => new BELNEBEXMiscellaneousNewDevelopmentOnAssistant.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "BELNEBEX",
                    Name = BELNEBEXInstructionsEmployeeOnCHRViewModel.Title,
                    Description = $"Instruktion til VD-medarbejder på CHR",
                    Color = "#41aac9",
                    GoTo = () => new BELNEBEXInstructionsEmployeeOnCHR.DetailsPage()
                },
                new ListItemModel
                {
                    Id = "BELNEBEX",
                    Name = "BELNEBEX instr. medarbejder diverse",
                    Description = $"Instruktion til medarbejder for diverse aktiviteter",
                    Color = "#41aac9",
                    GoTo = () => new BELNEBEXInstructionsEmployeeMiscellaneous.DetailsPage()
                }
            };

        }

        /// <summary>
        /// Resets the master background to the tiles' colour #41aac9 whenever this override runs,
        /// replacing whatever colour was set before.
        /// </summary>
        public override void OnNavigatedTo()
        {
            this.MasterBindingContext.BackgroundColor = "#41aac9";
        }
    }
}
