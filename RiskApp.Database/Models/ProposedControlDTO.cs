/*
 * Row of the ProposedControls table, owned by a hazard row through ParentEntityId. DueDate is not
 * nullable, so a date that was never set reads as default(DateTime).
 */
using System;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    [Table("ProposedControls")]
    public class ProposedControlDTO : IChildEntity
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }

        [ForeignKey(typeof(HazardDTO))]
        public int ParentEntityId { get; set; }

        public string Guid { get; set; }

        public string Description { get; set; }

        public string Responsible { get; set; }

        public DateTime DueDate { get; set; }
    }
}
