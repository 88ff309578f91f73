/*
 * Row of the Tasks table, owned by an assessment row through ParentEntityId. Its hazards, and
 * through them their controls, are cascading child rows.
 */
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    [Table("Tasks")]
    public class TaskDTO : IChildEntity
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }

        [ForeignKey(typeof(AssessmentDTO))]
        public int ParentEntityId { get; set; }

        public string Description { get; set; }

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<HazardDTO> Hazards { get; set; }
    }
}
