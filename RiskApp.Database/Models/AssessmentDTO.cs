/*
 * Maps one row of the "Assessments" SQLite table, whose integer key column "_id" is generated on
 * insert. SQLiteNetExtensions saves and loads the participant and task lists along with the
 * assessment through cascading one-to-many relations. Equality and hashing cover every column and
 * both lists, so two instances match only when all of these agree.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace RiskApp.Database.Models
{
    [Table("Assessments")]
    public class AssessmentDTO : IEntity
    {
        /// <summary>
        /// Stays 0 until the row is inserted and the auto-increment value is assigned.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int EntityId { get; set; }
        
        [NotNull]
        public string Name { get; set; }

        [NotNull]
        public DateTime Date { get; set; }
        
        /// <summary>
        /// CascadeOperation.All makes this list follow the assessment in the extension library's
        /// read, insert and delete operations.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ParticipantDTO> Participants { get; set; }

        [NotNull]
        public string Division { get; set; }

        [NotNull]
        public string BU { get; set; }

        [NotNull]
        public string PG { get; set; }

        [NotNull]
        public string Location { get; set; }

        [NotNull]
        public string WorkDescription { get; set; }

        [NotNull, OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<TaskDTO> WorkTasks { get; set; }

        public int State { get; set; }

        public override bool Equals(object obj)
        {
            var dto = obj as AssessmentDTO;
            // The as-cast yields null for null or any other type, so those compare unequal.
            return dto != null && Equals(dto);
        }

        protected bool Equals(AssessmentDTO other)
        {
            return EntityId == other.EntityId &&
                   String.Equals(Name, other.Name) &&
                   Date.Equals(other.Date) &&
                   Equals(Participants, other.Participants) &&
                   String.Equals(Division, other.Division) &&
                   String.Equals(BU, other.BU) &&
                   String.Equals(PG, other.PG) &&
                   String.Equals(Location, other.Location) &&
                   String.Equals(WorkDescription, other.WorkDescription) &&
                   Equals(WorkTasks, other.WorkTasks) &&
                   State == other.State;
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 397 and XORs the next field, wrapping silently on overflow;
            // EntityId 1 with a null Name gives 1*397 ^ 0 = 397.
            int hashCode = EntityId;
            hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ Date.GetHashCode();
            // List hash codes are reference-based, which stays consistent with the reference
            // comparison in Equals.
            hashCode = (hashCode * 397) ^ (Participants != null ? Participants.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Division != null ? Division.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (BU != null ? BU.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (PG != null ? PG.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Location != null ? Location.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (WorkDescription != null ? WorkDescription.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (WorkTasks != null ? WorkTasks.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ State;
            return hashCode;
        }
    }
}
