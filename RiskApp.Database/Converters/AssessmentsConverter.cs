/*
 * Converts an assessment between AssessmentDTO and AssessmentPO in both directions. Scalar fields
 * are copied directly, and participants and work tasks go through their own converters, which
 * reach on down through hazards to controls. The DTO side holds plain lists and the state as a
 * number; the PO side holds ObservableCollections and the enum.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RiskApp.Database.Models;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using SQLite.Net.Async;

namespace RiskApp.Database.Converters
{
    public static class AssessmentsConverter
    {
        public static AssessmentDTO ToDTO(this AssessmentPO assessment)
        {
            // Select throws on a null Participants or WorkTasks collection, so both must be set
            // before converting.
            return new AssessmentDTO
            {
                EntityId = assessment.Id,
                Name = assessment.Name,
                Date = assessment.Date,
                Participants = assessment.Participants.Select(ParticipantsConverter.ToDTO).ToList(),
                Division = assessment.Division,
                BU = assessment.BU,
                PG = assessment.PG,
                Location = assessment.Location,
                WorkDescription = assessment.WorkDescription,
                WorkTasks = assessment.WorkTasks.Select(TasksConverter.ToDTO).ToList(),
                State = (int)assessment.State
            };
        }

        public static AssessmentPO ToPO(this AssessmentDTO assessment)
        {
            // State goes from number to string and back through Enum.Parse, so 2 becomes "2" and
            // then (AssessmentState)2; a numeric string is accepted even when no member has that
            // value.
            return new AssessmentPO
            {
                Id = assessment.EntityId,
                Name = assessment.Name,
                Date = assessment.Date,
                Participants = new ObservableCollection<ParticipantPO>(assessment.Participants.Select(x => x.ToPO())),
                Division = assessment.Division,
                BU = assessment.BU,
                PG = assessment.PG,
                Location = assessment.Location,
                WorkDescription = assessment.WorkDescription,
                WorkTasks = new ObservableCollection<TaskPO>(assessment.WorkTasks.Select(x => x.ToPO())),
                State = (AssessmentState)System.Enum.Parse(typeof(AssessmentState), assessment.State.ToString()),
            };
        }
    }
}
