/*
 * UI tests for sending an assessment report: the alerts for missing fields, the storage permission
 * request, the mail intent with its Excel attachment, and the read-only view of a sent assessment.
 * HostDevice records intents, permission requests, analytics hits and granted permissions; each
 * test that sends sets GrantedPermissions first, and Dispose clears the set afterwards. OpenStored
 * writes assessments through the repository between two launches on one folder, then opens the
 * first from the list. CompleteAssessment supplies two tasks with one hazard each, and the
 * workbook cells asserted below follow from its values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using MvvmCross.Platform;
using RiskApp.Core.Controls;
using RiskApp.Core.Pages;
using RiskApp.Core.ViewModels;
using RiskApp.Core.Views;
using RiskApp.Database.Repositories;
using RiskApp.Localization;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using RiskApp.Models.Models.Hazards;
using RiskApp.Models.Models.RiskFactor;
using Xamarin.Forms;
using Xunit;
using HostDevice = Android.Host.Device;

namespace RiskApp.Tests.App
{
    public class SendReportTests : IDisposable
    {
        private const string Storage = Android.Manifest.Permission.ReadExternalStorage;

        /// <summary>
        /// xUnit disposes each test's instance after it runs, so the granted set does not reach the
        /// next test.
        /// </summary>
        public void Dispose() => HostDevice.GrantedPermissions.Clear();

        [Fact]
        public void SendWithMissingDataShowsTheMatchingAlertAndSendsNothing()
        {
            // Storage is granted up front so that only missing data can block sending.
            HostDevice.GrantedPermissions = new HashSet<string> { Storage };
            AppDriver.Launch();
            AppDriver.TapNewAssessment();
            var details = AppDriver.ViewModel<WorkDetailsViewModel>();
            AppDriver.WaitFor(() => details.Assessment != null);

            PressSend();
            AppDriver.Answer(true, Strings.WorkDetailsSomeFieldsNotSetMessage);
            // The first alert is for the unset name and location fields.
            Assert.False(details.NameIsSet || details.LocationIsSet);

            AppDriver.OnMain(() =>
            {
                // Writes straight into each LineEntry's inner Entry on the main thread, filling
                // every header field at once.
                foreach (var line in AppDriver.All<LineEntry>()) line.FindByName<Entry>("EntryView").Text = "x";
            });
            PressSend();
            // With the header filled, the next missing item is the work description, and after
            // that at least one task.
            AppDriver.Answer(true, Strings.WorkDetailsWorkDescriptionNotSetMessage);

            AppDriver.Type(AppDriver.All<CustomEditor>().Single(), "Replace the cable");
            PressSend();
            AppDriver.Answer(true, Strings.WorkDetailsNotEnoughtTasksMessage);

            // None of the blocked sends produced a mail intent or wrote a file to storage.
            Assert.Empty(HostDevice.Intents);
            Assert.Empty(Directory.GetFiles(HostDevice.StorageFolder));
        }

        [Fact]
        public void SendWithoutStoragePermissionRequestsItAndSendsOnceGranted()
        {
            HostDevice.GrantedPermissions = new HashSet<string>();
            OpenStored(CompleteAssessment());
            // Requests made before this point are counted so that only the one caused by Send is
            // checked.
            var requests = HostDevice.PermissionRequests.Count;

            PressSend();
            AppDriver.WaitFor(() => HostDevice.PermissionRequests.Count == requests + 1);
            // Only the storage permission is asked for, and nothing is sent while it is missing.
            Assert.Equal(new[] { Storage }, HostDevice.PermissionRequests.Last().Permissions);
            Assert.Empty(HostDevice.Intents);

            HostDevice.GrantedPermissions.Add(Storage);
            PressSend();
            // Once the permission is granted, a second press yields exactly one mail intent; this
            // wait is given a larger timeout.
            AppDriver.WaitFor(() => HostDevice.Intents.Count == 1, 10000);
        }

        [Fact]
        public void SendWithAllDataWritesTheReportMailsItAndStoresTheAssessmentAsSent()
        {
            HostDevice.GrantedPermissions = new HashSet<string> { Storage };
            // A second, older draft checks that only the opened assessment changes state.
            OpenStored(CompleteAssessment(), new AssessmentPO { WorkDescription = "older draft", Date = new DateTime(2026, 1, 1) });

            PressSend();

            var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // The list must show the draft unchanged and the sent assessment marked Sent, in this
            // order.
            AppDriver.WaitFor(() => list.Assessments.Select(a => (a.WorkDescription, a.State)).SequenceEqual(new[]
                { ("older draft", AssessmentState.Draft), ("Replace the cable", AssessmentState.Sent) }), 10000);
            var mail = HostDevice.Intents.Single();
            Assert.Equal((Android.Content.Intent.ActionSend, Strings.SendGeneratedReportText, Strings.MailBody),
                (mail.Action, mail.ChooserTitle, mail.Extras[Android.Content.Intent.ExtraText]));
            Assert.Equal(Strings.MailSubject, mail.Extras[Android.Content.Intent.ExtraSubject]);
            Assert.Equal("Android-ReportGenerated", HostDevice.AnalyticsHits.Last());

            // The attachment is opened from the path of the Uri in the intent's stream extra.
            using var workbook = new XLWorkbook(((Android.Net.Uri)mail.Extras[Android.Content.Intent.ExtraStream]).Path);
            // Between the work sheet and the data dump there is one sheet per hazard, named by
            // hazard number within its task.
            Assert.Equal(new[] { "Work Details", "Hazard  1 (Task 1)", "Hazard  1 (Task 2)", "DATA DUMP" },
                workbook.Worksheets.Select(s => s.Name));
            var work = workbook.Worksheet(1);
            // Participant names sit in rows 11 and 12; the task list starts at row 17, with the
            // task followed by its hazard's sub-category.
            Assert.Equal(("Ann", "Bob", "Dig trench", "Arcing"),
                (work.Cell(11, 1).GetString(), work.Cell(12, 1).GetString(), work.Cell(17, 1).GetString(), work.Cell(18, 1).GetString()));
            // The row for the second task's hazard links to that hazard's sheet.
            Assert.Equal("'Hazard  1 (Task 2)'!A1", work.Cell(21, 1).GetHyperlink().InternalAddress);

            var hazard = workbook.Worksheet(2);
            // 12 is 4 × 3 for Severity[3] and Likelihood[2], and 2 is 2 × 1 for the post-control
            // pair; the other cells are the task, the category, the first control and the proposed
            // control's responsible person.
            Assert.Equal(("Dig trench", "Electricity", "Fence", "12", "Carl", "2"),
                (hazard.Cell(5, 3).GetString(), hazard.Cell(8, 3).GetString(), hazard.Cell(16, 7).GetString(),
                 hazard.Cell(20, 7).GetString(), hazard.Cell(25, 7).GetString(), hazard.Cell(28, 7).GetString()));
            // The second hazard scores 1 × 5 = 5 from Severity[0] and Likelihood[4].
            Assert.Equal("5", workbook.Worksheet(3).Cell(18, 7).GetString());

            var dump = workbook.Worksheet(4);
            // The dump ends at row 4: row 2 lists the participants joined with a comma, row 3
            // pairs the second existing control with the first hazard's ratings, and row 4 holds
            // the second hazard.
            Assert.Equal(4, dump.LastRowUsed().RowNumber());
            Assert.Equal(("Ann, Bob", "Lock", "12", "Carl", "2", "5", "Dana"),
                (dump.Cell(2, 8).GetString(), dump.Cell(3, 16).GetString(), dump.Cell(3, 19).GetString(), dump.Cell(3, 23).GetString(),
                 dump.Cell(3, 27).GetString(), dump.Cell(4, 19).GetString(), dump.Cell(4, 23).GetString()));
        }

        [Fact]
        public void SentAssessmentOpensReadOnlyAndItsHazardInTheReadOnlyScreen()
        {
            var sent = CompleteAssessment();
            sent.State = AssessmentState.Sent;
            OpenStored(sent);

            // Seven disabled LineEntry fields, plus the date, the description, the task rows and
            // every button, show that the whole work screen is read-only.
            AppDriver.WaitFor(() => AppDriver.All<LineEntry>().Count(e => !e.Enabled) == 7 && !AppDriver.All<DatePicker>().Single().IsEnabled
                && !AppDriver.All<CustomEditor>().Single().IsEnabled && AppDriver.All<LineLabelWithLabel>().All(l => !l.Enabled)
                && AppDriver.All<TapAnimatedButton>().All(b => !b.IsEnabled));

            // The test expects a disabled task row to still open its task.
            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Dig trench"));
            AppDriver.WaitFor(() => AppDriver.Page is TaskDetailsPage);
            // The task's description editor is expected to show its text and be disabled.
            AppDriver.Find<CustomEditor>(e => e.Text == "Dig trench" && !e.IsEnabled);

            AppDriver.Tap(AppDriver.Find<LineLabelWithLabel>(l => l.Text == "Arcing"));
            // The read-only hazard screen must show the category, description, consequence, both
            // existing controls, severity, the risk 12, the proposed control's category and the
            // post-control severity.
            var shown = new[] { "Electricity", "Sparks", "Burns", "Static electricity", "Interruption of supply", RiskScoring.Severity[3].Description, "12",
                "Direct electrical contact", RiskScoring.Severity[1].Description };
            AppDriver.WaitFor(() => AppDriver.Page is SentHazardDetailsPage && shown.All(HostDevice.Describe().Contains));
        }

        private static void PressSend() => AppDriver.TapButton(Strings.WorkDetailsTextSend);

        /// <summary>
        /// Stores the assessments before the app is launched again on the same data, then opens the
        /// first one from the list.
        /// </summary>
        private static void OpenStored(params AssessmentPO[] assessments)
        {
            // The first launch sets up the app on a new folder so that the repository can be
            // resolved before the upserts.
            var folder = AppDriver.NewFolder();
            AppDriver.Launch(folder);
            foreach (var assessment in assessments)
                Mvx.Resolve<IAssessmentsRepository>().Upsert(assessment).Wait();
            // Launching again on the same folder makes the list load the stored assessments.
            AppDriver.Launch(folder);

            var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // Waiting for every stored assessment keeps the selection below from missing one.
            AppDriver.WaitFor(() => list.Assessments.Count == assessments.Length);
            // Setting the ListView's SelectedItem on the main thread opens the assessment whose
            // description matches the first one passed in.
            AppDriver.OnMain(() => AppDriver.All<ListView>().First(l => l.ItemsSource != null).SelectedItem =
                list.Assessments.First(a => a.WorkDescription == assessments[0].WorkDescription));
            var details = AppDriver.ViewModel<WorkDetailsViewModel>();
            AppDriver.WaitFor(() => details.Assessment != null);
        }

        private static AssessmentPO CompleteAssessment()
        {
            // Fills every field the send checks, with two participants and two tasks.
            var assessment = new AssessmentPO
            {
                Name = "Site A", Division = "Div", BU = "BU1", PG = "PG1", Location = "Hall 3",
                WorkDescription = "Replace the cable", Date = new DateTime(2026, 4, 1)
            };
            assessment.Participants.Add(new ParticipantPO { Name = "Ann" });
            assessment.Participants.Add(new ParticipantPO { Name = "Bob" });

            // The fourth severity and third likelihood positions score 12, and the post-control
            // pair scores 2.
            var arcing = new HazardPO
            {
                Category = Hazards.GetHazard("Arcing"), Description = "Sparks", Consequence = "Burns",
                Severity = RiskScoring.Severity[3], Likelihood = RiskScoring.Likelihood[2],
                PostControlSeverity = RiskScoring.Severity[1], PostControlLikelihood = RiskScoring.Likelihood[0]
            };
            arcing.Controls.Add(new ControlPO { Category = Hazards.GetHazard("Static electricity"), Description = "Fence" });
            arcing.Controls.Add(new ControlPO { Category = Hazards.GetHazard("Interruption of supply"), Description = "Lock" });
            arcing.ProposedControls.Add(new ProposedControlPO
            {
                Category = Hazards.GetHazard("Direct electrical contact"), Description = "Insulate", Responsible = "Carl", DueDate = new DateTime(2026, 5, 1)
            });
            var dig = new TaskPO { Description = "Dig trench" };
            dig.Hazards.Add(arcing);
            assessment.WorkTasks.Add(dig);

            var fill = new TaskPO { Description = "Fill trench" };
            // This hazard has no post-control rating, and its proposed control has no due date.
            var dust = new HazardPO
            {
                Category = Hazards.GetHazard("Asbestos"), Description = "Dust", Consequence = "Illness",
                Severity = RiskScoring.Severity[0], Likelihood = RiskScoring.Likelihood[4]
            };
            dust.ProposedControls.Add(new ProposedControlPO { Category = Hazards.GetHazard("Asbestos"), Description = "Masks", Responsible = "Dana" });
            fill.Hazards.Add(dust);
            assessment.WorkTasks.Add(fill);
            return assessment;
        }
    }
}
