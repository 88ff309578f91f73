/*
 * These tests send whole assessment graphs through AssessmentsRepository on a real SQLite file and
 * read them back. FullAssessment builds one assessment with two participants and two tasks. Each
 * task has one hazard, and each hazard has one control and one proposed control. The tests check
 * that the graph comes back whole, that a removed child stays removed after another upsert, and
 * that RemoveAll clears everything.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RiskApp.Database.Repositories.Impl;
using RiskApp.Database.Storage;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using RiskApp.Models.Models.Hazards;
using RiskApp.Models.Models.RiskFactor;
using SQLite.Net;
using Xunit;

namespace RiskApp.Tests.Database
{
    public class AssessmentsRepositoryTests
    {
        /// <summary>
        /// Each instance opens a database file with a new GUID name in the temp folder, so every
        /// test class instance starts with empty storage.
        /// </summary>
        private sealed class FileDatabase : ISQLite
        {
            private readonly SQLiteConnectionWithLock _connection =
                new SQLiteConnectionWithLock(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3"));

            public SQLiteConnectionWithLock GetConnection() => _connection;
        }

        /// <summary>
        /// xUnit creates the class once per test, so each test gets its own repository and database
        /// file.
        /// </summary>
        private readonly AssessmentsRepository _repository = new AssessmentsRepository(new GenericStorage(new FileDatabase()));

        private static AssessmentPO FullAssessment()
        {
            var assessment = new AssessmentPO { Name = "Pump swap", Division = "D1", BU = "BU1", PG = "PG1", Location = "Hall 3", WorkDescription = "Swap pump" };
            assessment.Participants.Add(new ParticipantPO { Name = "Ann" });
            assessment.Participants.Add(new ParticipantPO { Name = "Bob" });
            // The hazard category depends on the loop index, so the two tasks get different
            // categories; the first test checks this for task 1.
            for (var t = 0; t < 2; t++)
            {
                var task = new TaskPO { Description = "Task " + t };
                var hazard = new HazardPO
                {
                    Category = Hazards.GetGenericHazard(t).GetHazard(1),
                    Description = "Hazard " + t,
                    Consequence = "Injury",
                    Severity = RiskScoring.Severity[2],
                    Likelihood = RiskScoring.Likelihood[3],
                    PostControlSeverity = RiskScoring.Severity[0],
                    PostControlLikelihood = RiskScoring.Likelihood[1]
                };
                // The control category is looked up by name, and its Name is checked after the
                // round trip.
                hazard.Controls.Add(new ControlPO { Category = Hazards.GetHazard("Welding"), Description = "Guard" });
                hazard.ProposedControls.Add(new ProposedControlPO
                {
                    Category = Hazards.GetGenericHazard(3).GetHazard(0), Description = "Gloves", Responsible = "Carl", DueDate = new DateTime(2027, 1, 15)
                });
                task.Hazards.Add(hazard);
                assessment.WorkTasks.Add(task);
            }
            return assessment;
        }

        [Fact]
        public async Task UpsertedAssessmentComesBackWhole()
        {
            await _repository.Upsert(FullAssessment());

            var stored = (await _repository.GetAll()).Single();
            Assert.Equal(new[] { "Ann", "Bob" }, stored.Participants.Select(p => p.Name));
            // State is never set in FullAssessment, so this also checks that a stored assessment
            // comes back as Draft by default.
            Assert.Equal(("Pump swap", "D1", "BU1", "PG1", "Hall 3", "Swap pump", AssessmentState.Draft),
                (stored.Name, stored.Division, stored.BU, stored.PG, stored.Location, stored.WorkDescription, stored.State));
            Assert.Equal(new[] { "Task 0", "Task 1" }, stored.WorkTasks.Select(t => t.Description));
            var hazard = stored.WorkTasks[1].Hazards.Single();
            Assert.Equal(Hazards.GetGenericHazard(1).GetHazard(1).Id, hazard.Category.Id);
            // The test expects RiskFactor 12 from Severity[2] and Likelihood[3], and 2 from
            // Severity[0] and Likelihood[1]. Both values are read back from storage, not set
            // directly.
            Assert.Equal(("Hazard 1", "Injury", 12, 2), (hazard.Description, hazard.Consequence, hazard.RiskFactor, hazard.PostControlRiskFactor));
            Assert.Equal(("Guard", "Welding"), (hazard.Controls.Single().Description, hazard.Controls.Single().Category.Name));
            var proposed = hazard.ProposedControls.Single();
            Assert.Equal(("Gloves", "Carl", new DateTime(2027, 1, 15)), (proposed.Description, proposed.Responsible, proposed.DueDate));
        }

        [Fact]
        public async Task RemovedTaskDoesNotComeBackAfterUpsert()
        {
            await _repository.Upsert(FullAssessment());
            var stored = (await _repository.GetAll()).Single();

            // Dropping a child from the loaded graph and upserting again must delete its stored
            // row, not only update the parent's fields.
            stored.WorkTasks.RemoveAt(0);
            stored.Name = "Renamed";
            await _repository.Upsert(stored);

            var again = (await _repository.GetAll()).Single();
            Assert.Equal("Renamed", again.Name);
            // Only the second task must remain.
            Assert.Equal("Task 1", again.WorkTasks.Single().Description);
        }

        [Fact]
        public async Task RemoveAllLeavesNone()
        {
            await _repository.Upsert(FullAssessment());
            // Two separately built assessments must be stored as two rows, not merged into one.
            await _repository.Upsert(FullAssessment());
            Assert.Equal(2, (await _repository.GetAll()).Count);

            await _repository.RemoveAll();

            Assert.Empty(await _repository.GetAll());
        }
    }
}
