/*
 * Row of the Participants table: one participant name, attached through ParentEntityId to the _id
 * of its assessment row.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    [Table("Participants")]
    public class ParticipantDTO : IChildEntity
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }

        [ForeignKey(typeof(AssessmentDTO))]
        public int ParentEntityId { get; set; }

        public string Name { get; set; }
    }
}
