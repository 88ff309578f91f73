/*
 * Code-behind for the task details page; whenever its binding context changes, the description
 * editor is enabled only while the bound assessment is in the New state.
 */
using RiskApp.Core.Infrastructure;
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    public partial class TaskDetailsPage : BaseView
    {
        public TaskDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var viewModel = BindingContext as RiskApp.Core.ViewModels.TaskDetailsViewModel;
            // Any other assessment state disables the editor.
            EditorDescription.Enabled = viewModel.AssessmentState == RiskApp.Models.Enums.AssessmentState.New;
        }
    }
}
