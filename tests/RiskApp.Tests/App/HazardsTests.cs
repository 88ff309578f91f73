/*
 * Drives the app's UI through AppDriver to cover hazards on a freshly created task: adding and
 * rating one, adding, editing and deleting its existing controls, re-rating an edited hazard,
 * deleting it, flagging unset fields, and how the category picker behaves on back. Every test
 * starts from OpenNewTask, which leaves the app on the task screen of a new assessment. Choose,
 * Type, Line and Marked find controls by their position among elements of the same type on the
 * current page, so the indexes follow each screen's layout. Assertions read both the view models'
 * state and the text the host device reports for the screen.
 */
using System.Linq;
using RiskApp.Core.Controls;
using RiskApp.Core.Pages;
using RiskApp.Core.ViewModels;
using RiskApp.Core.Views;
using RiskApp.Localization;
using Xamarin.Forms;
using Xunit;
using HostDevice = Android.Host.Device;

namespace RiskApp.Tests.App
{
    /// <summary>
    /// Hazards, their existing controls and their current risk, driven from a new task's screen.
    /// </summary>
    public class HazardsTests
    {
        [Fact]
        public void AddHazardWithCategoryDescriptionAndConsequence()
        {
            // The returned view model holds the task that the hazard pages write back into, so its
            // WorkTask is read after navigation returns.
            var task = OpenNewTask();

            AddHazard("Electricity", "Arcing", Strings.SeverityThirdValue, Strings.LikelihoodFourthValue);

            var added = task.WorkTask.Hazards.Single();
            // The expected risk factor 12 is 3 × 4, the positions of the third severity and fourth
            // likelihood chosen above; the description and consequence are the texts AddHazard
            // types into editors 0 and 1.
            Assert.Equal(("Arcing", "Sparks at the panel", "Burns", 12), (added.Category.Name, added.Description, added.Consequence, added.RiskFactor));
            // On the task screen a hazard's row shows its sub-category.
            Assert.Contains("Arcing", HostDevice.Describe());
        }

        [Fact]
        public void AddOpenChangeAndDeleteAnExistingControl()
        {
            OpenNewTask();
            AppDriver.TapButton(Strings.TaskDetailsTextAddNewHazard);
            var hazard = AppDriver.ViewModel<HazardDetailsViewModel>();
            // The hazard view model is kept so later waits can watch TaskHazard.Controls while
            // other pages are on top.
            AppDriver.WaitFor(() => hazard.TaskHazard != null);

            AppDriver.TapButton(Strings.HazardDetailsButtonAddNewControl);
            AppDriver.WaitFor(() => AppDriver.ViewModel<AddControlViewModel>().Control != null);
            Choose(0, "Health Hazards");
            Choose(1, "Asbestos");
            Type(0, "Masks");
            AppDriver.TapButton(Strings.AddControlTextAddControl);
            // Waiting for both the page and the count ensures the control was saved before its row
            // is looked up.
            AppDriver.WaitFor(() => AppDriver.Page is HazardDetailsPage && hazard.TaskHazard.Controls.Count == 1);
            Assert.Contains("Asbestos", HostDevice.Describe());

            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Asbestos"));
            AppDriver.WaitFor(() => AppDriver.Page is AddControlPage && Line(1).Text == "Asbestos");
            Type(0, "Full suits");
            AppDriver.TapButton(Strings.AddControlTextAddControl);
            // Single() shows that editing replaced the control's description rather than adding a
            // second control.
            AppDriver.WaitFor(() => AppDriver.Page is HazardDetailsPage && hazard.TaskHazard.Controls.Single().Description == "Full suits");

            // TapIcon hits the row's icon, which deletes the control; the wait checks both the
            // model and that no row is left on screen.
            AppDriver.TapIcon(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Asbestos"));
            AppDriver.WaitFor(() => hazard.TaskHazard.Controls.Count == 0 && !AppDriver.All<LineLabelWithLabel>().Any());
        }

        [Fact]
        public void EditedHazardReturnsWithItsNewRatingAndControls()
        {
            var task = OpenNewTask();
            AddHazard("Electricity", "Arcing", Strings.SeverityThirdValue, Strings.LikelihoodFourthValue);

            // Reopens the saved hazard, whose lines must show the stored category and sub-category
            // before anything changes.
            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Arcing"));
            var hazard = AppDriver.ViewModel<HazardDetailsViewModel>();
            AppDriver.WaitFor(() => Line(0).Text == "Electricity" && Line(1).Text == "Arcing");
            AppDriver.TapButton(Strings.HazardDetailsButtonAddNewControl);
            AppDriver.WaitFor(() => AppDriver.ViewModel<AddControlViewModel>().Control != null);
            Choose(0, "Health Hazards");
            Choose(1, "Asbestos");
            AppDriver.TapButton(Strings.AddControlTextAddControl);
            AppDriver.WaitFor(() => AppDriver.Page is HazardDetailsPage && hazard.TaskHazard.Controls.Count == 1);
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardRiskViewModel>().Hazard != null);
            // Only severity is changed and the fourth likelihood is kept, so the risk shown before
            // accepting becomes 5 × 4 = 20.
            Choose(0, Strings.SeverityFifthValue);
            Assert.Contains("20", HostDevice.Describe());
            AppDriver.TapButton(Strings.HazardRiskButtonAcceptRisk);

            // Single() shows the edit updated the existing hazard instead of adding one, and the
            // control added on the way is kept.
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && task.WorkTask.Hazards.Single().RiskFactor == 20);
            Assert.Equal("Asbestos", task.WorkTask.Hazards.Single().Controls.Single().Category.Name);
        }

        [Fact]
        public void DeleteAHazardFromItsTask()
        {
            var task = OpenNewTask();
            AddHazard("Electricity", "Arcing", Strings.SeverityThirdValue, Strings.LikelihoodFourthValue);

            AppDriver.TapIcon(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Arcing"));

            AppDriver.WaitFor(() => task.WorkTask.Hazards.Count == 0 && !AppDriver.All<LineLabelWithLabel>().Any());
        }

        [Fact]
        public void MissingCategoryOrRatingIsMarkedAndAlerted()
        {
            OpenNewTask();
            AppDriver.TapButton(Strings.TaskDetailsTextAddNewHazard);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardDetailsViewModel>().TaskHazard != null);

            // Taps the sub-category line before any category is picked; after the alert the hazard
            // screen must still be shown.
            AppDriver.Tap(Line(1));
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            Assert.IsType<HazardDetailsPage>(AppDriver.Page);
            // Marked reports the red focus indicator on each unset line.
            Assert.Equal((true, true), (Marked(0), Marked(1)));

            Choose(0, "Electricity");
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            Assert.Equal((false, true), (Marked(0), Marked(1)));

            Choose(1, "Arcing");
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardRiskViewModel>().Hazard != null);
            Choose(0, Strings.SeverityFirstValue);
            AppDriver.TapButton(Strings.HazardRiskButtonAcceptRisk);
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            Assert.Equal((false, true), (Marked(0), Marked(1)));
        }

        [Fact]
        public void CategoryPickerLeftWithBackDoesNotTakeTheSubcategoryPick()
        {
            OpenNewTask();
            AppDriver.TapButton(Strings.TaskDetailsTextAddNewHazard);
            var hazard = AppDriver.ViewModel<HazardDetailsViewModel>();
            AppDriver.WaitFor(() => hazard.TaskHazard != null);
            Choose(0, "Electricity");
            // Reopens the category picker and leaves it with the hardware back button instead of
            // picking.
            AppDriver.Tap(Line(0));
            AppDriver.WaitFor(() => AppDriver.Page is PickerPage);
            HostDevice.Back();
            AppDriver.WaitFor(() => AppDriver.Page is HazardDetailsPage);

            Choose(1, "Arcing");

            // The later sub-category pick must land on TaskHazard.Category while the selected
            // category stays Electricity.
            Assert.Equal(("Electricity", "Arcing"), (hazard.SelectedGenericHazard?.Name, hazard.TaskHazard.Category?.Name));
        }

        /// <summary>
        /// Opens Risk Assessments, taps +, then ADD NEW TASK, and types the task's description.
        /// </summary>
        private static TaskDetailsViewModel OpenNewTask()
        {
            AppDriver.Launch();
            AppDriver.TapNewAssessment();
            // Waiting for Assessment ensures the work details page has loaded before its add-task
            // button is tapped.
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage && AppDriver.ViewModel<WorkDetailsViewModel>().Assessment != null);
            AppDriver.TapButton(Strings.WorkDetailsTextAddNewTask);
            var task = AppDriver.ViewModel<TaskDetailsViewModel>();
            AppDriver.WaitFor(() => task.WorkTask != null);
            // Editor 0 on the task screen is the task description.
            Type(0, "Replace the panel");
            return task;
        }

        /// <summary>
        /// Adds a hazard from the task screen, rates it and accepts the risk, back on the task.
        /// </summary>
        private static void AddHazard(string category, string subCategory, string severity, string likelihood)
        {
            AppDriver.TapButton(Strings.TaskDetailsTextAddNewHazard);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardDetailsViewModel>().TaskHazard != null);
            Choose(0, category);
            Choose(1, subCategory);
            Type(0, "Sparks at the panel");
            Type(1, "Burns");
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardRiskViewModel>().Hazard != null);
            Choose(0, severity);
            Choose(1, likelihood);
            AppDriver.TapButton(Strings.HazardRiskButtonAcceptRisk);
            // The wait ends only when the task screen lists a row with the sub-category, showing
            // the hazard was saved.
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && AppDriver.All<LineLabelWithLabel>().Any(l => l.Text == subCategory));
        }

        /// <summary>
        /// Taps a line of the screen, picks the item the picker shows, and waits for the line to show it.
        /// </summary>
        private static void Choose(int line, string item)
        {
            // The current page is captured so the final wait requires a return to this same page
            // instance, not just any page.
            var screen = AppDriver.Page;
            AppDriver.Tap(Line(line));
            // Waiting for the item to appear in the device's description keeps Pick from running
            // before the picker's list is filled.
            AppDriver.WaitFor(() => AppDriver.Page is PickerPage && HostDevice.Describe().Contains(item));
            AppDriver.Pick(item);
            // ElementAt is used instead of Line so the condition is re-evaluated on each check
            // without a nested wait.
            AppDriver.WaitFor(() => AppDriver.Page == screen && AppDriver.All<LineLabel>().ElementAt(line).Text == item);
        }

        private static void Type(int editor, string text) => AppDriver.Type(Nth<CustomEditor>(editor), text);

        /// <summary>
        /// A line counts as marked when its child BoxView named FocusIndicatorView is red.
        /// </summary>
        private static bool Marked(int line) => Line(line).FindByName<BoxView>("FocusIndicatorView").Color == Color.Red;

        private static LineLabel Line(int index) => Nth<LineLabel>(index);

        private static T Nth<T>(int index) where T : Element
        {
            T found = null;
            // found is assigned inside the predicate, so the element seen by the successful check
            // is the one returned; an index past the current count keeps the wait polling.
            AppDriver.WaitFor(() => (found = AppDriver.All<T>().ElementAtOrDefault(index)) != null);
            return found;
        }
    }
}
