/*
 * Row of the Hazards table, owned by a task row through ParentEntityId, with its controls and
 * proposed controls as child rows.
 */
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    /// <summary>
    /// The category and the ratings are stored as Guid strings; a rating not yet given is null.
    /// </summary>
    [Table("Hazards")]
    public class HazardDTO : IChildEntity
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }

        [ForeignKey(typeof(TaskDTO))]
        public int ParentEntityId { get; set; }

        public string Guid { get; set; }

        public string Description { get; set; }

        public string Consequence { get; set; }

        /// <summary>
        /// With CascadeOperation.All, the extension's recursive reads, writes and deletes of a
        /// hazard carry these rows too; the same holds for ProposedControls.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ControlDTO> Controls { get; set; }

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ProposedControlDTO> ProposedControls { get; set; }

        public string SeverityGuid { get; set; }

        public string LikelihoodGuid { get; set; }

        public string PostControlSeverityGuid { get; set; }

        public string PostControlLikelihoodGuid { get; set; }
    }
}
