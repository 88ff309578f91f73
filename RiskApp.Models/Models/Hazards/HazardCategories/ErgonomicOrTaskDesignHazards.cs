/*
 * Defines the "Ergonomic / task design" category with five fixed hazards, such as awkward
 * positions, manual handling, repetitive tasks and screen work. Each is parented to this
 * category's Id.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class ErgonomicOrTaskDesignHazards : GenericHazards
    {
        public ErgonomicOrTaskDesignHazards()
        {
            // Indexes are zero-based, so GetHazard(1) returns the manual handling entry. A name
            // lookup must give the full text, including the part in brackets.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Cramped / awkward position",
                                  Guid.Parse("24465A8C-4D57-4155-BDCA-7B6B170CF426")),
                              new Hazard(Id,
                                  "Manual handling (lifting / twisting / pushing / pulling)",
                                  Guid.Parse("19F6626A-A0F3-47A8-8999-03CB77B09CF8")),
                              new Hazard(Id, "Repetitive tasks (leading to upper limb disorder)",
                                  Guid.Parse("45726B5D-0B7A-40C7-A019-B6CDE6197057")),
                              new Hazard(Id, "Electromagnetic exposition",
                                  Guid.Parse("3B83575A-01D3-4F2B-8FA6-12072F3E9B3C")),
                              new Hazard(Id, "Working with display screen equipment",
                                  Guid.Parse("389618F2-CD6C-4160-8241-B621E6AA1A8E"))
                          });
        }

        public override string Name
        {
            get { return "Ergonomic / task design"; }
        }

        /// <summary>
        /// Parsed afresh on each read; every hazard above was given this value as ParentId.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("5E2AAC3E-0A8B-4E31-9D98-45A2B99BE3FE"); }
        }
    }
}
