/*
 * Loads the page's XAML layout, then gives the participant and work task repeaters their item
 * templates.
 */
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Pages
{
    public partial class WorkDetailsPage : BaseView
    {
        public WorkDetailsPage()
        {
            // Runs first because it creates the named repeaters used on the next lines.
            InitializeComponent();
            ParticipantsRepeater.ItemTemplate = new Xamarin.Forms.DataTemplate(LoadDataTemplate);
            WorkTasksRepeater.ItemTemplate = CreateWorkTaskTemplate();
        }
    }
}
