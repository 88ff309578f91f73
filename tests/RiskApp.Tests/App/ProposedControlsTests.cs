/*
 * UI tests for proposing controls on a hazard and rating its post-control risk, reached through a
 * new assessment, task and hazard. ReachCurrentRisk follows that path up to the current-risk
 * screen. RateCurrentRisk, ProposeControl, FillControl and RatePostControlRisk carry the flow on,
 * each picking through PickOn, which taps a row by index and waits for the expected page type.
 * Category and Names come from the first generic hazard in the Hazards data, so the tests pick
 * real entries without hardcoding them. Both passes of the last test expect a current risk factor
 * of 12 and one proposed control described as Isolate.
 */
using System;
using System.Linq;
using RiskApp.Core.Pages;
using RiskApp.Core.ViewModels;
using RiskApp.Core.Views;
using RiskApp.Localization;
using RiskApp.Models.Models.Hazards;
using RiskApp.Models.Models.RiskFactor;
using Xamarin.Forms;
using Xunit;

namespace RiskApp.Tests.App
{
    public class ProposedControlsTests
    {
        /// <summary>
        /// Read once per class; the tests that use Names[1] need this category to have at least two
        /// sub-categories.
        /// </summary>
        private static readonly GenericHazards Category = Hazards.GetGenericHazard(0);
        private static readonly string[] Names = Category.HazardsNames().ToArray();

        [Fact]
        public void ProposeControlsOpensOnlyWhenBothRatingsAreSet()
        {
            ReachCurrentRisk();

            // No rating is picked yet, so the alert appears and the page stays on the risk screen.
            AppDriver.TapButton(Strings.HazardRiskButtonProposeControls);
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            Assert.IsType<HazardRiskPage>(AppDriver.Page);

            RateCurrentRisk();
            AppDriver.TapButton(Strings.HazardRiskButtonProposeControls);
            AppDriver.WaitFor(() => AppDriver.Page is ProposedControlsPage);
        }

        [Fact]
        public void ProposedControlsAreAddedNumberedChangedAndDeleted()
        {
            ReachCurrentRisk();
            RateCurrentRisk();
            AppDriver.TapButton(Strings.HazardRiskButtonProposeControls);
            AppDriver.WaitFor(() => AppDriver.ViewModel<ProposedControlsViewModel>().Hazard != null);
            // Assessing with an empty list of proposed controls raises the empty-collection alert
            // instead of navigating.
            AppDriver.TapButton(Strings.ProposedControlsTextAssessPostControlRisk);
            AppDriver.Answer(true, Strings.ProposedControlsMessageEmptyCollection);

            AppDriver.TapButton(Strings.ProposedControlsTextProposeNewControl);
            // Submitting the empty control form raises the unset-fields alert and the form stays
            // open, so FillControl is used directly rather than ProposeControl.
            AppDriver.TapButton(Strings.PCRAButtonAddControl);
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            // Waits until no row is flagged before the form is filled.
            AppDriver.WaitFor(() => AppDriver.All<LineLabel>().All(row => !row.ShouldShowError));
            FillControl(Names[0], "Isolate", "Ann");
            ProposeControl(Names[1], "Train", "Bob");
            // The live collection is kept and read again after each edit and delete below.
            var controls = AppDriver.ViewModel<ProposedControlsViewModel>().Hazard.ProposedControls;
            // Rows are labelled by position, Control 1 and Control 2, in the order the controls
            // were added.
            AppDriver.WaitFor(() => AppDriver.All<LineLabelWithLabel>().Select(l => l.LabelText + ": " + l.Text)
                .SequenceEqual(new[] { "Control 1: " + Names[0], "Control 2: " + Names[1] }));
            Assert.Equal(("Isolate", "Ann", new DateTime(2030, 5, 1)), (controls[0].Description, controls[0].Responsible, controls[0].DueDate));

            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == Names[1]));
            AppDriver.WaitFor(() => AppDriver.ViewModel<AddProposedControlViewModel>().ProposedControl?.Description == "Train");
            // The form has one Editor, the description, and typing replaces its shown text.
            AppDriver.Type(AppDriver.Find<Editor>(e => true), "Train twice");
            AppDriver.TapButton(Strings.PCRAButtonAddControl);
            // The count staying at 2 shows that an edit updates the control in place.
            AppDriver.WaitFor(() => AppDriver.Page is ProposedControlsPage && controls.Count == 2 && controls[1].Description == "Train twice");

            // Deleting the first control renumbers the remaining one as Control 1 and shifts it to
            // index 0.
            AppDriver.TapIcon(AppDriver.Find<LineLabelWithLabel>(l => l.Text == Names[0]));
            AppDriver.WaitFor(() => controls.Count == 1 && AppDriver.All<LineLabelWithLabel>().Single().LabelText == "Control 1");
            Assert.Equal("Train twice", controls[0].Description);
        }

        [Fact]
        public void PostControlRiskIsRatedAndTheHazardReturnsToItsTaskNewOrEdited()
        {
            ReachCurrentRisk();
            RateCurrentRisk();
            AppDriver.TapButton(Strings.HazardRiskButtonProposeControls);
            AppDriver.WaitFor(() => AppDriver.ViewModel<ProposedControlsViewModel>().Hazard != null);
            ProposeControl(Names[0], "Isolate", "Ann");
            AppDriver.TapButton(Strings.ProposedControlsTextAssessPostControlRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<PostControlRiskAssessmentViewModel>().Hazard != null);

            AppDriver.TapButton(Strings.PCRAButtonAcceptRisk);
            // This alert text is a literal, not a Strings resource.
            AppDriver.Answer(true, "Pick both, severity and likelihood.");
            AppDriver.WaitFor(() => AppDriver.All<LineLabel>().All(row => !row.ShouldShowError));

            RatePostControlRisk(1, 2);
            // 6 is 2 × 3, the positions of Severity[1] and Likelihood[2], and the screen shows it
            // before accepting.
            AppDriver.WaitFor(() => AppDriver.All<Label>().Any(l => l.Text == "6"));
            AppDriver.TapButton(Strings.PCRAButtonAcceptRisk);
            // Requiring exactly three pages on the stack checks that the pages of the hazard flow
            // were removed when the app returned to the task.
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && AppDriver.Page.Navigation.NavigationStack.Count == 3);
            var task = AppDriver.ViewModel<TaskDetailsViewModel>().WorkTask;
            AppDriver.WaitFor(() => task.Hazards.Count == 1);
            AssertRatings(task.Hazards[0], 6);

            // The edit takes the same path again, starting from the saved hazard's row, which is
            // labelled by its sub-category.
            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == Names[0]));
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardDetailsViewModel>().TaskHazard != null);
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<HazardRiskViewModel>().Hazard != null);
            AppDriver.TapButton(Strings.HazardRiskButtonProposeControls);
            AppDriver.WaitFor(() => AppDriver.ViewModel<ProposedControlsViewModel>().Hazard != null);
            AppDriver.TapButton(Strings.ProposedControlsTextAssessPostControlRisk);
            AppDriver.WaitFor(() => AppDriver.ViewModel<PostControlRiskAssessmentViewModel>().Hazard != null);
            // 3 is 3 × 1 for Severity[2] and Likelihood[0]; the wait also checks that the hazard
            // was updated, not duplicated.
            RatePostControlRisk(2, 0);
            AppDriver.TapButton(Strings.PCRAButtonAcceptRisk);
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && task.Hazards.Count == 1 && task.Hazards[0].PostControlRiskFactor == 3);
            AssertRatings(task.Hazards[0], 3);
        }

        /// <summary>
        /// Checks the current risk, which both passes leave at 12, and the single Isolate proposed
        /// control that survives editing.
        /// </summary>
        private static void AssertRatings(Models.Models.HazardPO hazard, int postControlFactor)
        {
            Assert.Equal(12, hazard.RiskFactor);
            Assert.Equal("Isolate", hazard.ProposedControls.Single().Description);
            Assert.Equal(postControlFactor, hazard.PostControlRiskFactor);
        }

        /// <summary>
        /// Indexes are positions in RiskScoring's lists; rows 0 and 1 of the post-control screen
        /// are severity and likelihood.
        /// </summary>
        private static void RatePostControlRisk(int severity, int likelihood)
        {
            PickOn<PostControlRiskAssessmentPage>(0, RiskScoring.Severity[severity].Description);
            PickOn<PostControlRiskAssessmentPage>(1, RiskScoring.Likelihood[likelihood].Description);
        }

        private static void ProposeControl(string subCategory, string description, string responsible)
        {
            AppDriver.TapButton(Strings.ProposedControlsTextProposeNewControl);
            FillControl(subCategory, description, responsible);
        }

        private static void FillControl(string subCategory, string description, string responsible)
        {
            AppDriver.WaitFor(() => AppDriver.ViewModel<AddProposedControlViewModel>().ProposedControl != null);
            // Rows 0 and 1 of the form are the control's category and sub-category.
            PickOn<AddProposedControlPage>(0, Category.Name);
            PickOn<AddProposedControlPage>(1, subCategory);
            AppDriver.Type(AppDriver.Find<Editor>(e => true), description);
            // The form's single Entry holds the responsible person.
            AppDriver.Type(AppDriver.Find<Entry>(e => true), responsible);
            // DatePicker has no driver helper, so Date is set directly inside OnMain; the DueDate
            // asserted in the numbering test comes from this value.
            AppDriver.OnMain(() => AppDriver.Find<DatePicker>(d => true).Date = new DateTime(2030, 5, 1));
            AppDriver.TapButton(Strings.PCRAButtonAddControl);
            // Returning to ProposedControlsPage marks the control as added.
            AppDriver.WaitFor(() => AppDriver.Page is ProposedControlsPage);
        }

        private static void ReachCurrentRisk()
        {
            AppDriver.Launch();
            AppDriver.TapNewAssessment();
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage && AppDriver.ViewModel<WorkDetailsViewModel>().Assessment != null);
            AppDriver.TapButton(Strings.WorkDetailsTextAddNewTask);
            AppDriver.WaitFor(() => AppDriver.ViewModel<TaskDetailsViewModel>().WorkTask != null);
            AppDriver.Type(AppDriver.Find<Editor>(e => true), "Lift the panel");
            AppDriver.TapButton(Strings.TaskDetailsTextAddNewHazard);
            AppDriver.WaitFor(() => AppDriver.Page is HazardDetailsPage && AppDriver.ViewModel<HazardDetailsViewModel>().TaskHazard != null);
            PickOn<HazardDetailsPage>(0, Category.Name);
            PickOn<HazardDetailsPage>(1, Names[0]);
            AppDriver.TapButton(Strings.HazardDetailsButtonAssessCurrentRisk);
            AppDriver.WaitFor(() => AppDriver.Page is HazardRiskPage && AppDriver.ViewModel<HazardRiskViewModel>().Hazard != null);
        }

        private static void RateCurrentRisk()
        {
            // Severity[2] and Likelihood[3] give the 3 × 4 = 12 that AssertRatings expects.
            PickOn<HazardRiskPage>(0, RiskScoring.Severity[2].Description);
            PickOn<HazardRiskPage>(1, RiskScoring.Likelihood[3].Description);
        }

        private static void PickOn<TPage>(int row, string item) where TPage : Page
        {
            // Waiting for TPage first keeps the tap from hitting rows of the page being left.
            AppDriver.WaitFor(() => AppDriver.Page is TPage);
            AppDriver.Tap(AppDriver.All<LineLabel>().ElementAt(row));
            AppDriver.WaitFor(() => AppDriver.Page is PickerPage);
            AppDriver.Pick(item);
            // Only the page type is checked afterwards, not the row's new text.
            AppDriver.WaitFor(() => AppDriver.Page is TPage);
        }
    }
}
