/*
 * Row of the Controls table: one existing control, whose ParentEntityId holds the _id of the
 * hazard row that owns it.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    [Table("Controls")]
    public class ControlDTO : IChildEntity
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }

        [ForeignKey(typeof(HazardDTO))]
        public int ParentEntityId { get; set; }

        public string Guid { get; set; }

        public string Description { get; set; }
    }
}
