/*
 * Represents one catalogue hazard, with its own Guid, its name and the Guid of its category.
 */
using System;

namespace RiskApp.Models.Models.Hazards
{
    public class Hazard
    {
        public Hazard(Guid parentId, string name, Guid id)
        {
            ParentId = parentId;
            Id = id;
            Name = name;
        }

        public Hazard()
        {
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ParentId { get; set; }
        /// <summary>
        /// Computed on each read from ParentId via Hazards.GetGenericHazard; it is not stored.
        /// </summary>
        public string ParentName => Hazards.GetGenericHazard(ParentId).Name;
    }
}
