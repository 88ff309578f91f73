/*
 * Copies a participant's Id and Name between ParticipantDTO and ParticipantPO;
 * AssessmentsConverter calls these for each entry of an assessment's participant list.
 */
using RiskApp.Database.Models;
using RiskApp.Models.Models;

namespace RiskApp.Database.Converters
{
    public static class ParticipantsConverter
    {
        public static ParticipantDTO ToDTO(this ParticipantPO participant)
        {
            return new ParticipantDTO
            {
                EntityId = participant.Id,
                Name = participant.Name
            };
        }

        public static ParticipantPO ToPO(this ParticipantDTO participant)
        {
            return new ParticipantPO
            {
                Id = participant.EntityId,
                Name = participant.Name
            };
        }
    }
}
