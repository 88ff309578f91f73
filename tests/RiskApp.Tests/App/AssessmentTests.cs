/*
 * End-to-end tests that launch the app through AppDriver and drive its screens as a user would:
 * creating an assessment, editing participants and tasks, saving a draft, clearing history and
 * resuming. Each test launches the app on a temp data folder. Tests that check persistence keep
 * the folder and launch again on it, so a second app instance reads what the first one stored.
 * Results are read from the screen description, from the current page's view model, and from the
 * repository resolved through Mvx once the screens have settled. The private helpers wait for the
 * right page and view model before acting, and they look for rows only inside named repeaters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using RiskApp.Core.Controls;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Pages;
using RiskApp.Core.ViewModels;
using RiskApp.Core.Views;
using RiskApp.Database.Repositories;
using RiskApp.Localization;
using RiskApp.Models.Models;
using Xamarin.Forms;
using Xunit;
using HostDevice = Android.Host.Device;

namespace RiskApp.Tests.App
{
    public class AssessmentTests
    {
        [Fact]
        public async Task NewAssessmentTakesWorkDetailsAndParticipantsAndBackStoresNothing()
        {
            // A new empty data folder, so the repository check at the end sees only what this test
            // stored.
            AppDriver.Launch();
            OpenNewAssessment();
            // Order matters: FillWorkDetails types these into the page's first five LineEntry rows
            // in turn, and the assertion expects them in Name, Division, BU, PG and Location.
            var values = new[] { "Ann", "North", "BU1", "PG2", "Yard" };
            FillWorkDetails(values, "Fix the roof");
            var assessment = AppDriver.ViewModel<WorkDetailsViewModel>().Assessment;
            Assert.Equal(values, new[] { assessment.Name, assessment.Division, assessment.BU, assessment.PG, assessment.Location });
            Assert.Equal("Fix the roof", assessment.WorkDescription);

            // Two taps must still give one row, so a second + while the first participant is blank
            // adds nothing; once Bob is typed, + does add a second row.
            AppDriver.TapButton("+");
            AppDriver.TapButton("+");
            AppDriver.WaitFor(() => ParticipantRows().Count == 1);
            AppDriver.Type(ParticipantRows()[0], "Bob");
            AppDriver.TapButton("+");
            AppDriver.WaitFor(() => ParticipantRows().Count == 2);
            // The first row's icon removes Bob, and the wait checks both the model's Participants
            // and the visible rows.
            AppDriver.TapIcon(ParticipantRows()[0]);
            AppDriver.WaitFor(() => assessment.Participants.Count == 1 && ParticipantRows().Count == 1);

            // Leaving by the bar's left image instead of Save as Draft must store nothing: the
            // repository stays empty and the list reports IsListEmpty.
            TapBar("LeftImageButton");
            AppDriver.WaitFor(() => AppDriver.Page is RiskAssessmentsPage);
            Assert.Empty(await Mvx.Resolve<IAssessmentsRepository>().GetAll());
            Assert.True(AppDriver.ViewModel<RiskAssessmentsViewModel>().IsListEmpty);
        }

        [Fact]
        public void WorkTasksAreAddedNumberedEditedAndDeleted()
        {
            AppDriver.Launch();
            OpenNewAssessment();
            AppDriver.TapButton(Strings.WorkDetailsTextAddNewTask);
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && AppDriver.ViewModel<TaskDetailsViewModel>().WorkTask != null);
            // Accepting with no description must show the not-set alert, and after answering yes
            // the page is still TaskDetailsPage, so AddTask below types Climb into this same open
            // task.
            AppDriver.TapButton(Strings.TaskDetailsTextTaskAccepted);
            AppDriver.Answer(true, Strings.TaskDetailsTaskDescriptionNotSetMessage);
            Assert.IsType<TaskDetailsPage>(AppDriver.Page);
            AddTask("Climb");
            AddTask("Paint");
            // Rows read as label:text; only two numbered tasks means the rejected blank accept
            // added no task.
            AppDriver.WaitFor(() => TaskRows().Select(r => r.LabelText + ":" + r.Text).SequenceEqual(new[] { "Task 1:Climb", "Task 2:Paint" }));

            // Tapping a LineLabelWithLabel taps its DataLabelView, which opens that task; the wait
            // on the description makes sure the second task, not the first, was loaded.
            AppDriver.Tap(TaskRows()[1]);
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && AppDriver.ViewModel<TaskDetailsViewModel>().WorkTask?.Description == "Paint");
            AppDriver.Type(AppDriver.Find<CustomEditor>(e => true), "Paint walls");
            AppDriver.TapButton(Strings.TaskDetailsTextTaskAccepted);
            // Editing replaces the task in place: still two rows, and the second now shows the new
            // text.
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage && TaskRows().Count == 2 && TaskRows()[1].Text == "Paint walls");

            // Deleting task 1 by its icon must renumber the survivor as Task 1 and leave one task
            // in the model.
            AppDriver.TapIcon(TaskRows()[0]);
            AppDriver.WaitFor(() => TaskRows().Select(r => r.LabelText + ":" + r.Text).SequenceEqual(new[] { "Task 1:Paint walls" }));
            Assert.Single(AppDriver.ViewModel<WorkDetailsViewModel>().Assessment.WorkTasks);
        }

        [Fact]
        public async Task SaveAsDraftStoresTheAssessmentOnceAndReopensItWithAllItsData()
        {
            // Kept so the second Launch below reopens the same stored data.
            var folder = AppDriver.NewFolder();
            AppDriver.Launch(folder);
            OpenNewAssessment();
            var values = new[] { "Ann", "North", "BU1", "PG2", "Yard" };
            FillWorkDetails(values, "Fix the roof");
            // A fixed date set straight on the picker; it is compared again after the restart.
            AppDriver.OnMain(() => AppDriver.Find<DatePicker>(d => true).Date = new DateTime(2026, 5, 4));
            AppDriver.TapButton("+");
            AppDriver.Type(ParticipantRows()[0], "Bob");
            AppDriver.TapButton("+");
            AddTask("Climb");
            AppDriver.TapButton(Strings.WorkDetailsTextSaveAsDraft);
            var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // Waiting for the description in the screen text as well as the count makes sure the
            // row was rendered, not just added.
            AppDriver.WaitFor(() => AppDriver.Page is RiskAssessmentsPage && list.Assessments.Count == 1 && HostDevice.Describe().Contains("Fix the roof"));

            // A new launch on the same folder, so the list view model is fetched again from the
            // new app.
            AppDriver.Launch(folder);
            list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            AppDriver.WaitFor(() => list.Assessments.Count == 1);
            OpenFromList(list.Assessments[0]);
            // Every value typed before the restart must appear on the reopened screen, along with
            // the task's label and text.
            var shown = values.Select(v => "[" + v + "]").Concat(new[] { "[Fix the roof]", "[Bob]", "Task 1", "Climb" });
            AppDriver.WaitFor(() => shown.All(HostDevice.Describe().Contains));
            // Only Bob's row returns, so the blank row added by the second + before saving is not
            // shown.
            Assert.Single(ParticipantRows());
            Assert.Equal(new DateTime(2026, 5, 4), AppDriver.Find<DatePicker>(d => true).Date);
            // Saving the reopened draft again must update it, not add a copy: the list stays at
            // one and Single below throws on duplicates.
            AppDriver.TapButton(Strings.WorkDetailsTextSaveAsDraft);
            AppDriver.WaitFor(() => AppDriver.Page is RiskAssessmentsPage && list.Assessments.Count == 1);
            var stored = (await Mvx.Resolve<IAssessmentsRepository>().GetAll()).Single();
            // Single also throws if the blank participant or an extra task was stored.
            Assert.Equal(("Ann", "Bob", "Climb"), (stored.Name, stored.Participants.Single().Name, stored.WorkTasks.Single().Description));
        }

        [Fact]
        public async Task ClearHistoryAsksAndRemovesAllOnlyOnYes()
        {
            var folder = AppDriver.NewFolder();
            AppDriver.Launch(folder);
            // Two assessments are seeded straight through the launched app's repository instead of
            // through the screens.
            var repository = Mvx.Resolve<IAssessmentsRepository>();
            await repository.Upsert(new AssessmentPO { WorkDescription = "one" });
            await repository.Upsert(new AssessmentPO { WorkDescription = "two" });

            // The first pass answers no, and the next launch's wait for two rows shows that
            // nothing was removed; the second pass answers yes.
            foreach (var yes in new[] { false, true })
            {
                AppDriver.Launch(folder);
                var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
                AppDriver.WaitFor(() => list.Assessments.Count == 2);
                TapBar("RightImageButton");
                AppDriver.Answer(yes, Strings.ClearHistoryMessage);
            }
            var cleared = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // After yes, both list flags and the repository must show nothing left.
            AppDriver.WaitFor(() => cleared.IsListEmpty && !cleared.HasData);
            Assert.Empty(await Mvx.Resolve<IAssessmentsRepository>().GetAll());
        }

        [Fact]
        public async Task ComingBackToTheAppReloadsTheList()
        {
            AppDriver.Launch();
            var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // Written behind the screen; the wait after Resume expects the list view model
            // captured before it to pick this row up.
            await Mvx.Resolve<IAssessmentsRepository>().Upsert(new AssessmentPO { WorkDescription = "written meanwhile" });

            HostDevice.Resume();

            AppDriver.WaitFor(() => list.Assessments.Count == 1 && HostDevice.Describe().Contains("written meanwhile"));
        }

        /// <summary>
        /// Call before any + tap: participant rows are LineEntry controls too (see ParticipantRows)
        /// and would join the indexed list.
        /// </summary>
        private static void FillWorkDetails(string[] values, string description)
        {
            var entries = AppDriver.All<LineEntry>().ToList();
            for (var i = 0; i < values.Length; i++) AppDriver.Type(entries[i], values[i]);
            AppDriver.Type(AppDriver.Find<CustomEditor>(e => true), description);
        }

        private static void OpenFromList(object item)
        {
            // Selecting the item in the page's first ListView is what opens it; the wait then
            // holds until WorkDetailsPage has its Assessment.
            AppDriver.OnMain(() => AppDriver.Find<ListView>(l => true).SelectedItem = item);
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage && AppDriver.ViewModel<WorkDetailsViewModel>().Assessment != null);
        }

        private static void AddTask(string description)
        {
            // An already open TaskDetailsPage is reused, so Add New Task is tapped only from the
            // work details screen.
            if (!(AppDriver.Page is TaskDetailsPage)) AppDriver.TapButton(Strings.WorkDetailsTextAddNewTask);
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage && AppDriver.ViewModel<TaskDetailsViewModel>().WorkTask != null);
            AppDriver.Type(AppDriver.Find<CustomEditor>(e => true), description);
            AppDriver.TapButton(Strings.TaskDetailsTextTaskAccepted);
            // Returning to WorkDetailsPage before going on lets the next step see the updated task
            // rows.
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage);
        }

        /// <summary>
        /// Scoped to the named repeater so that other LineLabelWithLabel rows on the page are not
        /// counted as tasks.
        /// </summary>
        private static List<LineLabelWithLabel> TaskRows() =>
            AppDriver.All<LineLabelWithLabel>(AppDriver.Page.FindByName<Element>("WorkTasksRepeater")).ToList();

        private static void OpenNewAssessment()
        {
            AppDriver.TapNewAssessment();
            // Waits for the view model's Assessment as well, so callers can read it right away.
            AppDriver.WaitFor(() => AppDriver.Page is WorkDetailsPage && AppDriver.ViewModel<WorkDetailsViewModel>().Assessment != null);
        }

        private static List<LineEntry> ParticipantRows() =>
            AppDriver.All<LineEntry>(AppDriver.Page.FindByName<Element>("ParticipantsRepeater")).ToList();

        /// <summary>
        /// Taps a named image on the page's first NavigationBar; these tests use LeftImageButton to
        /// leave a screen and RightImageButton to clear history.
        /// </summary>
        private static void TapBar(string image) =>
            AppDriver.Tap(AppDriver.Find<NavigationBar>(b => true).FindByName<View>(image));

    }
}
